/*
 * Group box with a check box in its caption. The check box carries the Text; unticking it
 * disables every other control in the group, ticking it enables them again. Controls added later
 * take the current state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Controls
{
    public class CheckGroupBox : GroupBox
    {
        #region Fields

        private readonly CheckBox checkBox;

        #endregion Fields

        #region Constructors

        public CheckGroupBox()
        {
            checkBox = new CheckBox
            {
                AutoSize = true,
                Location = new Point(6, 0),
                Checked = true,
            };
            checkBox.CheckedChanged += CheckBox_CheckedChanged;
            Controls.Add(checkBox);
        }

        #endregion Constructors

        #region Events

        public event EventHandler CheckedChanged;

        #endregion Events

        #region Properties

        public bool Checked
        {
            get { return checkBox.Checked; }
            set { checkBox.Checked = value; }
        }

        public CheckState CheckState
        {
            get { return checkBox.CheckState; }
            set { checkBox.CheckState = value; }
        }

        /// <summary>
        /// Beschriftung des Kontrollkästchens
        /// </summary>
        public override string Text
        {
            get { return checkBox?.Text ?? string.Empty; }
            set
            {
                if (checkBox != null)
                    checkBox.Text = value;
            }
        }

        #endregion Properties

        #region Methods

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);

            if (e.Control != checkBox)
                e.Control.Enabled = checkBox.Checked;
        }

        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            foreach (Control control in Controls)
            {
                if (control != checkBox)
                    control.Enabled = checkBox.Checked;
            }

            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion Methods
    }
}
