/*
 * NumericUpDown whose Value may be empty and whose background shows what was last assigned, in the
 * manner of ReactTextBox: a number gets the normal colour, ErrorValue shows the placeholder in the
 * error colour and null shows it in the disabled error colour. Neither is range checked, so 9999
 * can mark a failed read in a box limited to 1..8. Other values are held within Minimum..Maximum.
 * ValueChanged is raised only for the user's changes (buttons, keys, typed text), not when the
 * code assigns Value, so a handler that writes the value back does not call itself again.
 */
using Belsator.Utilities;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Controls
{
    public class ReactNumericUpDown : NumericUpDown
    {
        #region Fields

        private decimal? value;
        private Color backColor = SystemColors.Window;
        private Color borderColor = Color.Black;
        private string placeholder = "---";
        private bool userChange;

        #endregion Fields

        #region Constructors

        public ReactNumericUpDown()
        {
            React();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Wert, der einen Fehler kennzeichnet; er wird als Placeholder in der Fehlerfarbe angezeigt.
        /// </summary>
        public decimal ErrorValue { get; set; } = 9999;

        /// <summary>
        /// Text, der bei leerem Wert oder Fehlerwert angezeigt wird
        /// </summary>
        public string Placeholder
        {
            get { return placeholder; }
            set
            {
                placeholder = value ?? "---";
                UpdateEditText();
            }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set
            {
                borderColor = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Hintergrundfarbe für einen gültigen Wert
        /// </summary>
        public override Color BackColor
        {
            get { return backColor; }
            set
            {
                backColor = value;
                React();
            }
        }

        /// <summary>
        /// Wert mit Fehler- und Leerzustand (null)
        /// </summary>
        public new decimal? Value
        {
            get { return value; }
            set
            {
                if (value.HasValue && value.Value != ErrorValue)
                {
                    var v = Math.Max(Minimum, Math.Min(Maximum, value.Value));
                    this.value = v;
                    base.Value = v;
                }
                else
                {
                    this.value = value;
                }

                React();
            }
        }

        /// <summary>
        /// Value as short, e.g. for a binding to a device value
        /// </summary>
        public short? ShortValue
        {
            get { return value.HasValue ? (short?)Convert.ToInt16(value.Value) : null; }
            set { Value = value; }
        }

        #endregion Properties

        #region Methods

        public override void UpButton()
        {
            userChange = true;
            try { base.UpButton(); }
            finally { userChange = false; }
        }

        public override void DownButton()
        {
            userChange = true;
            try { base.DownButton(); }
            finally { userChange = false; }
        }

        protected override void ValidateEditText()
        {
            userChange = true;
            try { base.ValidateEditText(); }
            finally { userChange = false; }
        }

        protected override void OnValueChanged(EventArgs e)
        {
            if (userChange)
            {
                value = base.Value;
                React();
                base.OnValueChanged(e);
            }
            else if (value.HasValue && value.Value != ErrorValue)
            {
                // Minimum or Maximum moved the number into the new range.
                value = base.Value;
            }
        }

        protected override void UpdateEditText()
        {
            if (value.HasValue && value.Value != ErrorValue)
            {
                base.UpdateEditText();
            }
            else
            {
                ChangingText = true;
                Text = placeholder;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            if (BorderStyle == BorderStyle.FixedSingle)
            {
                using (var pen = new Pen(borderColor))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);

            // Mono legt das Textfeld unter die Pfeiltasten, rechtsbündige Zahlen wären verdeckt
            var box = Controls.OfType<TextBox>().FirstOrDefault();
            var spin = Controls.Cast<Control>().FirstOrDefault(c => !(c is TextBox));
            if (box != null && spin != null && spin.Left > box.Left && box.Right > spin.Left)
                box.Width = spin.Left - box.Left;
        }

        private void React()
        {
            if (!value.HasValue)
                base.BackColor = BelsatorColors.DisabledErrorColor;
            else if (value.Value == ErrorValue)
                base.BackColor = BelsatorColors.ErrorColor;
            else
                base.BackColor = backColor;

            UpdateEditText();
        }

        #endregion Methods
    }
}
