/*
 * Lets the user set a number in a spin box whose limits, step and decimal places come from the
 * options. The number is then returned as an integer type, a float or text. The options are kept
 * in a field so the integer getters can check the decimal places later.
 */
using Belsator.Utilities;
using System.Windows.Forms;

namespace Belsator.Views
{
    internal partial class FormInputDialog : FormValueDialog
    {
        private NumericOptions no;

        /// <summary>
        /// Nur Designer
        /// </summary>
        public FormInputDialog()
        {
            InitializeComponent();
        }

        public FormInputDialog(string title, string promptText, NumericOptions numOpt, decimal value)
        {
            InitializeComponent();
            Text = title;
            lblTextPrompt.Text = promptText;

            // The limits must be set before the start value, because the spin box throws when
            // given a value outside its range. The clamping below keeps the value inside the
            // limits: with Min 0, Max 10 and value 15, the box shows 10.
            SetNumOptions(numOpt);

            if (value < numOpt.Min)
            {
                value = numOpt.Min;
            }

            if (value > numOpt.Max)
            {
                value = numOpt.Max;
            }

            nudValue.Value = value;
        }

        public ushort GetUshort()
        {
            return no.Places == 0
                ? (ushort)nudValue.Value
                : (ushort)(nudValue.Value / no.GetDecimal(1));
        }

        public short GetShort()
        {
            return no.Places == 0
                ? (short)nudValue.Value
                : (short)(nudValue.Value / no.GetDecimal(1));
        }

        public float GetFloat()
        {
            // The decimal-to-float conversion can round, so 0.1 comes back as the nearest float.
            return (float)nudValue.Value;
        }

        public byte GetByte()
        {
            return no.Places == 0
                ? (byte)nudValue.Value
                : (byte)(nudValue.Value / no.GetDecimal(1));
        }

        public string GetString()
        {
            // Formatted with the current culture, so the decimal separator may be a comma.
            return nudValue.Value.ToString();
        }

        private void SetNumOptions(NumericOptions numOpts)
        {
            no = numOpts;
            nudValue.Minimum = no.Min;
            nudValue.Maximum = no.Max;
            nudValue.Increment = no.Increment;
            nudValue.DecimalPlaces = no.Places;
        }
    }
}
