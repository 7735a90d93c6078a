/*
 * Picks a duration as hours, minutes and seconds in three spin boxes. Value never falls below
 * MinimumValue: a change that would go below it is raised to it. ValueChanged follows every
 * change of Value, so a binding of Value updates its source on each edit.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Controls
{
    public class TimePicker : UserControl
    {
        #region Fields

        private static readonly TimeSpan MaximumValue = new TimeSpan(23, 59, 59);

        private readonly NumericUpDown nudHours;
        private readonly NumericUpDown nudMinutes;
        private readonly NumericUpDown nudSeconds;
        private TimeSpan value;
        private TimeSpan minimumValue;
        private bool updating;

        #endregion Fields

        #region Constructors

        public TimePicker()
        {
            nudHours = CreateBox(23, 0);
            nudMinutes = CreateBox(59, 1);
            nudSeconds = CreateBox(59, 2);
            Size = new Size(150, 22);
        }

        #endregion Constructors

        #region Events

        public event EventHandler ValueChanged;

        #endregion Events

        #region Properties

        public TimeSpan Value
        {
            get { return value; }
            set { SetValue(value); }
        }

        public TimeSpan MinimumValue
        {
            get { return minimumValue; }
            set
            {
                minimumValue = value;
                SetValue(this.value);
            }
        }

        public byte Hours
        {
            get { return (byte)value.Hours; }
            set { SetValue(new TimeSpan(value, this.value.Minutes, this.value.Seconds)); }
        }

        public byte Minutes
        {
            get { return (byte)value.Minutes; }
            set { SetValue(new TimeSpan(this.value.Hours, value, this.value.Seconds)); }
        }

        public byte Seconds
        {
            get { return (byte)value.Seconds; }
            set { SetValue(new TimeSpan(this.value.Hours, this.value.Minutes, value)); }
        }

        #endregion Properties

        #region Methods

        private NumericUpDown CreateBox(int maximum, int index)
        {
            var label = new Label
            {
                AutoSize = true,
                Text = index == 0 ? "h" : index == 1 ? "m" : "s",
            };
            var box = new NumericUpDown
            {
                Maximum = maximum,
                Width = 36,
            };
            box.Location = new Point(index * 50, 0);
            label.Location = new Point(index * 50 + 37, 3);
            box.ValueChanged += Box_ValueChanged;
            Controls.Add(box);
            Controls.Add(label);
            return box;
        }

        private void Box_ValueChanged(object sender, EventArgs e)
        {
            if (updating)
                return;

            SetValue(new TimeSpan((int)nudHours.Value, (int)nudMinutes.Value, (int)nudSeconds.Value));
        }

        private void SetValue(TimeSpan newValue)
        {
            if (newValue < minimumValue)
                newValue = minimumValue;

            if (newValue > MaximumValue)
                newValue = MaximumValue;

            var changed = newValue != value;
            value = newValue;

            // Die Felder zeigen immer den (ggf. angehobenen) Wert
            updating = true;
            nudHours.Value = value.Hours;
            nudMinutes.Value = value.Minutes;
            nudSeconds.Value = value.Seconds;
            updating = false;

            if (changed)
                ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Methods
    }
}
