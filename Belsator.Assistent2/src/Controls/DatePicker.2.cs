/*
 * A WinForms user control that shows and edits a time of day in one text box, in the form "HH h MM
 * m SS s". Hours, minutes and seconds live in private fields, and days, months and years are kept
 * only for Value and are never shown. Each unit property stores its value, rewrites the text
 * through SetText and selects that unit's two characters through SelectText, which also records
 * lastSelection. Arrow keys step the selected unit or move the selection. Digit keys are left to
 * the text box, and GetText parses them back on Return, Left, Right or loss of focus.
 * PropertyChanged is raised only from the Value setter, Return and loss of focus.
 */
using Belsator.Enums;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    [DefaultEvent("PropertyChanged")]
    public class DatePicker : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// The unit that the arrow keys and GetText act on; until the first SelectText call it
        /// holds the default DateUnit value.
        /// </summary>
        private DateUnit lastSelection;

        /// <summary>
        /// Date fields start at 1, so Value can build a DateTime (1.1.0001) before it is ever
        /// assigned; time fields start at 0.
        /// </summary>
        private int hours, minutes, seconds, days = 1, months = 1, years = 1, rest;
        /// <summary>
        /// Set by any key outside the main and number pad digits, so the next TextChanged restores
        /// the formatted text.
        /// </summary>
        private bool NonNumKeyPressed;
        /// <summary>
        /// Set once a digit is typed; tells Return, Left, Right and loss of focus that the text
        /// holds an edit GetText must parse before SetText overwrites it.
        /// </summary>
        private bool numKeyPressed;

        private IContainer components = null;
        private TextBox TheTimeBox;

        #region Properties
        /// <summary>
        /// Like the other unit properties, assigning a different value rewrites the text and
        /// selects this unit, while an equal value does nothing; none of them raises
        /// PropertyChanged.
        /// </summary>
        public int Hours
        {
            get { return hours; }
            set
            {
                if(this.hours != value)
                {
                    this.hours = value;
                    SetText(); SelectText(DateUnit.Hours);
                }
            }
        }
        public int Minutes
        {
            get { return minutes; }
            set
            {
                if (this.minutes != value)
                {
                    this.minutes = value;
                    SetText(); SelectText(DateUnit.Minutes);
                }
            }
        }
        public int Seconds
        {
            get { return seconds; }
            set
            {
                if (this.seconds != value)
                {
                    this.seconds = value;
                    SetText(); SelectText(DateUnit.Seconds);
                }
            }
        }
        public int Days
        {
            get { return days; }
            set
            {
                if (this.days != value)
                {
                    this.days = value;
                    SetText(); SelectText(DateUnit.Days);
                }
            }
        }
        public int Months
        {
            get { return months; }
            set
            {
                if (this.months != value)
                {
                    this.months = value;
                    SetText(); SelectText(DateUnit.Months);
                }
            }
        }
        public int Years
        {
            get { return years; }
            set
            {
                if (this.years != value)
                {
                    this.years = value;
                    this.rest = this.years % 4;
                    SetText(); SelectText(DateUnit.Years);
                }
            }
        }
        public DateTime Value
        {
            // DateTime throws ArgumentOutOfRangeException unless years, months and days form a
            // valid date; until Value is assigned they hold 1.1.0001.
            get { return new DateTime(Years, Months, Days, Hours, Minutes, Seconds); }
            // Writes the fields directly instead of through the unit properties, so the text is
            // rebuilt once, no unit gets selected and listeners are notified afterwards.
            set
            {
                hours = value.Hour;
                minutes = value.Minute;
                seconds = value.Second;
                years = value.Year;
                months = value.Month;
                days = value.Day;
                SetText();
                OnPropertyChanged(nameof(Value));
            }
        }
        #endregion

        public DatePicker()
        {
            InitializeComponent();
            // Both the text box's and the control's own LostFocus run the same handler, so it may
            // run twice; the second run finds numKeyPressed cleared and only reformats and
            // notifies again.
            TheTimeBox.LostFocus += TheTimeBox_LostFocus;
            this.LostFocus += TheTimeBox_LostFocus;
        }

        /// <summary>
        /// The time offsets match SetText's layout: in "07 h 05 m 09 s" hours start at 0, minutes
        /// at 5 and seconds at 10, each two characters wide.
        /// </summary>
        private void SelectText(DateUnit tu)
        {
            lastSelection = tu;
            switch (tu)
            {
                case DateUnit.Seconds:
                    TheTimeBox.Select(10, 2); return;
                case DateUnit.Minutes:
                    TheTimeBox.Select(5, 2); return;
                case DateUnit.Hours:
                    TheTimeBox.Select(0, 2); return;
                case DateUnit.Days:
                    TheTimeBox.Select(6, 2); return;
                case DateUnit.Months:
                    TheTimeBox.Select(3, 2); return;
                case DateUnit.Years:
                    TheTimeBox.Select(0, 2); return;
                default:
                    return;
            }
        }

        private void SetText()
        {
            // Assigning Text raises TextChanged, so TheTimeBox_TextChanged runs after every
            // rewrite.
            this.TheTimeBox.Text = string.Format("{0:D2} h {1:D2} m {2:D2} s", Hours, Minutes, Seconds);
        }

        private void TheTimeBox_Click(object sender, EventArgs e)
        {
            // Any click selects the seconds, whichever character was clicked.
            SelectText(DateUnit.Seconds);
        }

        /// <summary>
        /// Steps the last selected unit up, wrapping 59 seconds or minutes to 0 and 23 hours to 0.
        /// Days fall back to 1 when the next day fails ProofDay; for example, day 28 in February
        /// 2023 becomes 1 because 29 is not valid in a non-leap year. Months and years are not
        /// changed.
        /// </summary>
        private void IncreaseDate()
        {
            switch (lastSelection)
            {
                case DateUnit.Seconds:
                    if (Seconds < 59) ++Seconds; else Seconds = 0;
                    break;
                case DateUnit.Minutes:
                    if (Minutes < 59) ++Minutes; else Minutes = 0;
                    break;
                case DateUnit.Hours:
                    if (Hours < 23) ++Hours; else Hours = 0;
                    break;
                case DateUnit.Days:
                    if (ProofDay(Days + 1)) { ++Days; }
                    else Days = 1;
                    break;
                case DateUnit.Months:

                    break;
                case DateUnit.Years:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Checks day against the stored month and year. Day 31 fails for April, June, September
        /// and November. February allows 29 only in Gregorian leap years: divisible by 4, and not
        /// by 100 unless also by 400, so 2000 passes and 1900 fails. Values below 1 or above 31
        /// fail.
        /// </summary>
        private bool ProofDay(int day)
        {
            if (day <= 31)
            {
                if(day == 31 && months == 4 || day == 31 && months == 6 || day == 31 && months == 9 || day == 31 && months ==11)
                {
                    return false;
                }
                else if (months == 2 && (day > 29 || day == 29 && !(years % 4 == 0 && (years % 100 != 0 || years % 400 == 0))))
                {
                    return false;
                }
                else return day >= 1;
            }
            else return false;
        }

        /// <summary>
        /// Counterpart of IncreaseDate for the time units only: 0 wraps to 59 for seconds and
        /// minutes and to 23 for hours, and other units are not changed.
        /// </summary>
        private void DecreaseDate()
        {
            switch (lastSelection)
            {
                case DateUnit.Seconds:
                    if (Seconds <= 0) Seconds = 59; else --Seconds;
                    break;
                case DateUnit.Minutes:
                    if (Minutes <= 0) Minutes = 59; else --Minutes;
                    break;
                case DateUnit.Hours:
                    if (Hours <= 0) Hours = 23; else --Hours;
                    break;
                default:
                    break;
            }
        }

        private void TheTimeBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                IncreaseDate();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Down)
            {
                DecreaseDate();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Typed digits are parsed into the selected unit's field before the text is
                // rebuilt from the fields. The unit is then selected again because SetText
                // replaced the whole text.
                if (numKeyPressed)
                {
                    numKeyPressed = false;
                    GetText();
                    SetText();
                    SelectText(lastSelection);
                }
                // Return notifies listeners even when no digits were typed.
                OnPropertyChanged(nameof(Value));
                e.Handled = true;
            }
            else if(e.KeyCode == Keys.Left)
            {
                if (numKeyPressed)
                {
                    numKeyPressed = false;
                    GetText();
                    SetText();
                }
                // Left moves the selection one unit toward years (seconds, minutes, hours, days,
                // months, years) and stops at years; Right below walks back and stops at seconds.
                switch (lastSelection)
                {
                    case DateUnit.Seconds:
                        SelectText(DateUnit.Minutes);
                        break;
                    case DateUnit.Minutes:
                        SelectText(DateUnit.Hours);
                        break;
                    case DateUnit.Hours:
                        SelectText(DateUnit.Days);
                        break;
                    case DateUnit.Days:
                        SelectText(DateUnit.Months);
                        break;
                    case DateUnit.Months:
                        SelectText(DateUnit.Years);
                        break;
                    case DateUnit.Years:
                        break;
                    default:
                        break;
                }
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Right)
            {
                if (numKeyPressed)
                {
                    numKeyPressed = false;
                    GetText();
                    SetText();
                }
                switch (lastSelection)
                {
                    case DateUnit.Minutes:
                        SelectText(DateUnit.Seconds);
                        break;
                    case DateUnit.Hours:
                        SelectText(DateUnit.Minutes);
                        break;
                    case DateUnit.Days:
                        SelectText(DateUnit.Hours);
                        break;
                    case DateUnit.Months:
                        SelectText(DateUnit.Days);
                        break;
                    case DateUnit.Years:
                        SelectText(DateUnit.Months);
                        break;
                    case DateUnit.Seconds:
                        break;
                    default:
                        break;
                }
                e.Handled = true;
            }
            else if((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                NonNumKeyPressed = true;
                e.Handled = true;
            }
            else
            {
                // The digit goes into the text box, replacing the selected unit's characters; it
                // is read back only when the edit is committed.
                numKeyPressed = true;
                NonNumKeyPressed = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Commits a pending digit edit, then always reformats and raises PropertyChanged for
        /// Value.
        /// </summary>
        private void TheTimeBox_LostFocus(object sender, EventArgs e)
        {
            if (numKeyPressed)
            {
                numKeyPressed = false;
                GetText();
            }
            SetText();
            OnPropertyChanged(nameof(Value));
        }

        /// <summary>
        /// Splits the text on whitespace and reads only the selected unit; for "07 h 3 m 09 s" with
        /// minutes selected, parts[2] is "3" and minutes becomes 3. Values above 59, or above 23
        /// for hours, become 0. A failed parse also leaves 0 because TryParse writes 0 to its out
        /// argument. The fields are set directly, so nothing is reselected or announced, and date
        /// units are ignored.
        /// </summary>
        private void GetText()
        {
            var parts = TheTimeBox.Text.Split();
            switch (lastSelection)
            {
                case DateUnit.Seconds:
                    if (int.TryParse(parts[4], out seconds) && seconds > 59) seconds = 0;
                    break;
                case DateUnit.Minutes:
                    if (int.TryParse(parts[2], out minutes) && minutes > 59) minutes = 0;
                    break;
                case DateUnit.Hours:
                    if (int.TryParse(parts[0], out hours) && hours >= 24) hours = 0;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Undoes a change made by a non-digit key by rewriting the text from the fields, which
        /// also drops any pending digit edit. The flags are cleared before SetText, so the
        /// TextChanged that SetText raises passes through without rewriting again.
        /// </summary>
        private void TheTimeBox_TextChanged(object sender, EventArgs e)
        {
            if (NonNumKeyPressed)
            {
                numKeyPressed = false;
                NonNumKeyPressed = false;
                SetText();
                SelectText(lastSelection);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// A single centered text box fills the control. Click, TextChanged and KeyDown are wired
        /// here and LostFocus in the constructor, and the initial text stays until the first
        /// SetText.
        /// </summary>
        private void InitializeComponent()
        {
            this.TheTimeBox = new TextBox();
            this.SuspendLayout();
            // 
            // TheTimeBox
            // 
            this.TheTimeBox.Location = new System.Drawing.Point(0, 0);
            this.TheTimeBox.Name = "TheTimeBox";
            this.TheTimeBox.Size = new System.Drawing.Size(125, 20);
            this.TheTimeBox.TabIndex = 0;
            this.TheTimeBox.Text = "00.00.00 00 h 00 m 00 s";
            this.TheTimeBox.TextAlign = HorizontalAlignment.Center;
            this.TheTimeBox.Click += new EventHandler(this.TheTimeBox_Click);
            this.TheTimeBox.TextChanged += new EventHandler(this.TheTimeBox_TextChanged);
            this.TheTimeBox.KeyDown += new KeyEventHandler(this.TheTimeBox_KeyDown);
            // 
            // DatePicker
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.TheTimeBox);
            this.Name = "DatePicker";
            this.Size = new System.Drawing.Size(125, 20);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
