/*
 * Keeps hours, minutes and seconds, plus day, month and year fields, and shows only the time part
 * in one text box as "HH h MM m SS s". One unit is selected at a time. A click selects seconds,
 * Left and Right move the selection, and Up and Down step the selected unit. Typed digits are
 * parsed back into the selected unit only when Return, Left, Right or loss of focus commits them.
 * Value builds and accepts a DateTime, and listeners hear about changes through PropertyChanged
 * for Value, which fires on a Value assignment, on Return and on focus loss.
 */
using Belsator.Enums;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    [DefaultEvent("PropertyChanged")]
    public partial class DatePicker : UserControl, INotifyPropertyChanged
    {
        #region Fields

        private int minutes;
        private int seconds;
        private int hours;
        // Until Value is assigned, the date parts hold 1.1.0001, so Value can be read.
        private int months = 1;
        private int days = 1;
        private int years = 1;
        /// <summary>
        /// Holds years % 4; it is set only by the Years setter.
        /// </summary>
        private int rest;
        /// <summary>
        /// The unit that arrow keys step and that GetText parses; every SelectText call updates it.
        /// </summary>
        private DateUnit lastSelection;
        /// <summary>
        /// Set by KeyDown for any key that is not a digit, so that TextChanged restores the
        /// formatted text.
        /// </summary>
        private bool NonNumKeyPressed;
        /// <summary>
        /// Set by KeyDown for digit keys, so that the next commit parses the typed value instead of
        /// only redrawing it.
        /// </summary>
        private bool numKeyPressed;

        #endregion

        public DatePicker()
        {
            InitializeComponent();
            // Both the inner box and the control itself commit on focus loss. When both fire, the
            // first clears numKeyPressed, so the second only reformats and raises Value again.
            TheTimeBox.LostFocus += new EventHandler(TheTimeBox_LostFocus);
            this.LostFocus += new EventHandler(TheTimeBox_LostFocus);
        }

        #region Implementation of INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        #endregion

        #region Properties

        public int Hours
        {
            get
            {
                return hours;
            }

            set
            {
                // These property setters redraw the text and select their unit but raise no
                // PropertyChanged. Listeners hear about the change only on Return, on focus loss
                // or on a Value assignment.
                if (hours != value)
                {
                    hours = value;
                    SetText();
                    SelectText(DateUnit.Stunden);
                }
            }
        }

        public int Minutes
        {
            get
            {
                return minutes;
            }

            set
            {
                if (minutes != value)
                {
                    minutes = value;
                    SetText();
                    SelectText(DateUnit.Minuten);
                }
            }
        }

        public int Seconds
        {
            get
            {
                return seconds;
            }

            set
            {
                if (seconds != value)
                {
                    seconds = value;
                    SetText();
                    SelectText(DateUnit.Sekunden);
                }
            }
        }

        public int Days
        {
            get
            {
                return days;
            }

            set
            {
                if (days != value)
                {
                    days = value;
                    SetText();
                    SelectText(DateUnit.Tage);
                }
            }
        }

        public int Months
        {
            get
            {
                return months;
            }

            set
            {
                if (months != value)
                {
                    months = value;
                    SetText();
                    SelectText(DateUnit.Monate);
                }
            }
        }

        public int Years
        {
            get
            {
                return years;
            }

            set
            {
                if (years != value)
                {
                    years = value;
                    rest = years % 4;
                    SetText();
                    SelectText(DateUnit.Jahre);
                }
            }
        }

        public DateTime Value
        {
            get
            {
                // Built from the current fields, so the DateTime constructor throws
                // ArgumentOutOfRangeException whenever they do not form a valid date and time.
                return new DateTime(Years, Months, Days, Hours, Minutes, Seconds);
            }
            set
            {
                // Writes the fields directly rather than through the properties, so the text is
                // rebuilt once and the selection is not moved.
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

        #region Private Methods

        /// <summary>
        /// Records the unit before selecting, so later arrow keys and GetText act on it. Each unit
        /// maps to a fixed character start with a length of two.
        /// </summary>
        private void SelectText(DateUnit tu)
        {
            lastSelection = tu;

            switch (tu)
            {
                case DateUnit.Sekunden:
                    TheTimeBox.Select(10, 2);
                    break;
                case DateUnit.Minuten:
                    TheTimeBox.Select(5, 2);
                    break;
                case DateUnit.Stunden:
                    TheTimeBox.Select(0, 2);
                    break;
                case DateUnit.Tage:
                    TheTimeBox.Select(6, 2);
                    break;
                case DateUnit.Monate:
                    TheTimeBox.Select(3, 2);
                    break;
                case DateUnit.Jahre:
                    TheTimeBox.Select(0, 2);
                    break;
            }
        }

        private void SetText()
        {
            // Writes only the time part with two-digit padding: 7 h 5 m 3 s becomes "07 h 05 m 03
            // s".
            TheTimeBox.Text = $"{Hours:D2} h {Minutes:D2} m {Seconds:D2} s";
        }

        private void TheTimeBox_Click(object sender, EventArgs e)
        {
            SelectText(DateUnit.Sekunden);
        }

        /// <summary>
        /// On Up, seconds and minutes wrap from 59 to 0 and hours from 23 to 0. Days advance only
        /// when ProofDay accepts the next day and otherwise go to 1. Months and years are not
        /// stepped.
        /// </summary>
        private void IncreaseDate()
        {
            switch (lastSelection)
            {
                case DateUnit.Sekunden:
                    if (Seconds < 59)
                        Seconds++;
                    else
                        Seconds = 0;
                    break;
                case DateUnit.Minuten:
                    if (Minutes < 59)
                        Minutes++;
                    else
                        Minutes = 0;
                    break;
                case DateUnit.Stunden:
                    if (Hours < 23)
                        Hours++;
                    else
                        Hours = 0;
                    break;
                case DateUnit.Tage:
                    if (ProofDay(Days + 1))
                        Days++;
                    else
                        Days = 1;
                    break;
                case DateUnit.Monate:
                    break;
                case DateUnit.Jahre:
                    break;
            }
        }

        /// <summary>
        /// Returns false above 31, for 31 in months 4, 6, 9 and 11, above 29 in month 2, and for
        /// 29 in month 2 outside leap years. Every other day yields true.
        /// </summary>
        private bool ProofDay(int day)
        {
            if (day > 31)
                return false;
            if (day == 31
                && (months == 4 || months == 6 || months == 9 || months == 11))
            {
                return false;
            }
            if (months == 2 && day > 29)
                return false;
            if (day == 29 && (months == 2
                              && !((years % 4 == 0)
                                   && ((years % 100 != 0)
                                       || (years % 400 == 0)))))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// On Down, the time units wrap the other way, from 0 to 59 or 0 to 23; date units are left
        /// as they are.
        /// </summary>
        private void DecreaseDate()
        {
            switch (lastSelection)
            {
                case DateUnit.Sekunden:
                    if (Seconds > 0)
                        Seconds--;
                    else
                        Seconds = 59;
                    break;
                case DateUnit.Minuten:
                    if (Minutes > 0)
                        Minutes--;
                    else
                        Minutes = 59;
                    break;
                case DateUnit.Stunden:
                    if (Hours > 0)
                        Hours--;
                    else
                        Hours = 23;
                    break;
            }
        }

        /// <summary>
        /// Every key this handler sees is marked handled. That stops the box's own arrow handling,
        /// but Handled alone does not set SuppressKeyPress, so typed characters still reach the
        /// text. The two flags decide afterwards whether the text is restored or parsed.
        /// </summary>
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
                // Commits any typed digits, redraws and reselects the unit, then raises Value even
                // when nothing was typed.
                if (numKeyPressed)
                {
                    numKeyPressed = false;
                    GetText();
                    SetText();
                    SelectText(lastSelection);
                }
                OnPropertyChanged(nameof(Value));
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Left)
            {
                if (numKeyPressed)
                {
                    numKeyPressed = false;
                    GetText();
                    SetText();
                }
                // Left moves the selection toward years and stops there; Right, below, moves
                // toward seconds and stops there.
                switch (lastSelection)
                {
                    case DateUnit.Sekunden:
                        SelectText(DateUnit.Minuten);
                        break;
                    case DateUnit.Minuten:
                        SelectText(DateUnit.Stunden);
                        break;
                    case DateUnit.Stunden:
                        SelectText(DateUnit.Tage);
                        break;
                    case DateUnit.Tage:
                        SelectText(DateUnit.Monate);
                        break;
                    case DateUnit.Monate:
                        SelectText(DateUnit.Jahre);
                        break;
                    case DateUnit.Jahre:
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
                    case DateUnit.Minuten:
                        SelectText(DateUnit.Sekunden);
                        break;
                    case DateUnit.Stunden:
                        SelectText(DateUnit.Minuten);
                        break;
                    case DateUnit.Tage:
                        SelectText(DateUnit.Stunden);
                        break;
                    case DateUnit.Monate:
                        SelectText(DateUnit.Tage);
                        break;
                    case DateUnit.Jahre:
                        SelectText(DateUnit.Monate);
                        break;
                    case DateUnit.Sekunden:
                        break;
                }

                e.Handled = true;
            }
            else if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                NonNumKeyPressed = true;
                e.Handled = true;
            }
            else
            {
                NonNumKeyPressed = false;
                numKeyPressed = true;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Parses pending digits, then always redraws and raises Value, so text that was left
        /// half-typed is replaced by the formatted fields.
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
        /// Split() with no arguments splits on whitespace, so "07 h 75 m 10 s" gives 07, h, 75, m,
        /// 10, s, and the units sit at indexes 0, 2 and 4. TryParse writes straight into the field,
        /// bypassing the setter, and stores 0 when parsing fails. An out-of-range result also
        /// becomes 0, so 75 minutes is read as 0. Only the selected unit is read.
        /// </summary>
        private void GetText()
        {
            var values = TheTimeBox.Text.Split();
            switch (lastSelection)
            {
                case DateUnit.Sekunden:
                    if (int.TryParse(values[4], out seconds))
                        if (seconds > 59)
                            seconds = 0;
                    break;
                case DateUnit.Minuten:
                    if (int.TryParse(values[2], out minutes))
                        if (minutes > 59)
                            minutes = 0;
                    break;
                case DateUnit.Stunden:
                    if (int.TryParse(values[0], out hours))
                        if (hours >= 24)
                            hours = 0;
                    break;
            }
        }
        private void TheTimeBox_TextChanged(object sender, EventArgs e)
        {
            // Rewrites the formatted text to undo what a non-digit key changed, and also discards
            // digits typed before it. Both flags are cleared before SetText, because its own
            // TextChanged would otherwise re-enter this branch.
            if (NonNumKeyPressed)
            {
                numKeyPressed = false;
                NonNumKeyPressed = false;
                SetText();
                SelectText(lastSelection);
            }
        }
        #endregion
    }
}
