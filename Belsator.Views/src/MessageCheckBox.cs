/*
 * Message box with an image for the kind of message and, for the questions that take a third
 * text, a check box such as "don't ask again". ShowQuestion with that text returns the button's
 * result together with the state of the check box; the other calls return the button's result.
 * Closing the window with its close box counts as Cancel.
 */
using Belsator.Enums;
using Belsator.Utilities;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Views
{
    public static class MessageCheckBox
    {
        public static DialogResult ShowAgreement(string text, string caption)
        {
            return Show(text, caption, null, MessageBoxButtons.OK, MessageCheckBoxIcon.Agree).DialogResult;
        }

        public static DialogResult ShowInfo(string text, string caption)
        {
            return Show(text, caption, null, MessageBoxButtons.OK, MessageCheckBoxIcon.Information).DialogResult;
        }

        public static DialogResult ShowWarning(string text, string caption)
        {
            return Show(text, caption, null, MessageBoxButtons.OK, MessageCheckBoxIcon.Warning).DialogResult;
        }

        public static DialogResult ShowError(string text, string caption)
        {
            return Show(text, caption, null, MessageBoxButtons.OK, MessageCheckBoxIcon.Error).DialogResult;
        }

        public static DialogResult ShowQuestion(string text, string caption, MessageBoxButtons buttons, MessageCheckBoxIcon icon)
        {
            return Show(text, caption, null, buttons, icon).DialogResult;
        }

        /// <summary>
        /// Value des Ergebnisses ist der Zustand des Kontrollkästchens mit dem Text checkText.
        /// </summary>
        public static DialogBooleanResult ShowQuestion(string text, string caption, string checkText,
            MessageBoxButtons buttons = MessageBoxButtons.OKCancel, MessageCheckBoxIcon icon = MessageCheckBoxIcon.Question)
        {
            return Show(text, caption, checkText, buttons, icon);
        }

        private static DialogBooleanResult Show(string text, string caption, string checkText, MessageBoxButtons buttons, MessageCheckBoxIcon icon)
        {
            using FormMessageCheckBox fmc = new FormMessageCheckBox(text, caption, checkText, buttons, icon);
            var dr = fmc.ShowDialog();
            return new DialogBooleanResult(dr, fmc.Checked);
        }
    }

    internal class FormMessageCheckBox : Form
    {
        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.CheckBox cbCheck;
        private System.Windows.Forms.FlowLayoutPanel buttonPanel;

        public FormMessageCheckBox(string text, string caption, string checkText, MessageBoxButtons buttons, MessageCheckBoxIcon icon)
        {
            InitializeComponent();
            Text = caption;
            lblMessage.Text = text;
            pbIcon.Image = GetImage(icon);

            cbCheck.Text = checkText;
            cbCheck.Visible = checkText != null;

            var list = GetButtons(buttons);
            // Von rechts nach links, so steht der erste Knopf links
            for (var i = list.Count - 1; i >= 0; i--)
            {
                var b = list[i];
                var btn = new Button { Text = b.Key, DialogResult = b.Value, Name = "btn" + b.Value, UseVisualStyleBackColor = true };
                buttonPanel.Controls.Add(btn);

                if (i == 0)
                    AcceptButton = btn;

                if (CancelButton == null && (b.Value == DialogResult.Cancel || b.Value == DialogResult.No || buttons == MessageBoxButtons.OK))
                    CancelButton = btn;
            }

            // Höhe nach Text und Kontrollkästchen
            var message = TextRenderer.MeasureText(text ?? string.Empty, lblMessage.Font, new Size(360, 0), TextFormatFlags.WordBreak);
            lblMessage.Size = message;
            var top = System.Math.Max(60, 12 + message.Height + 12);
            cbCheck.Location = new Point(72, top);
            if (checkText != null)
                top += cbCheck.Height + 8;

            ClientSize = new Size(System.Math.Max(300, 72 + message.Width + 24), top + buttonPanel.Height);
        }

        public bool Checked => cbCheck.Checked;

        private static Image GetImage(MessageCheckBoxIcon icon)
        {
            switch (icon)
            {
                case MessageCheckBoxIcon.Agree:
                    return Properties.Resources.agree_medium;
                case MessageCheckBoxIcon.Error:
                    return Properties.Resources.error_medium;
                case MessageCheckBoxIcon.Question:
                    return Properties.Resources.question_medium;
                case MessageCheckBoxIcon.Warning:
                    return Properties.Resources.stop_medium;
                default:
                    return Properties.Resources.info_medium;
            }
        }

        private static List<KeyValuePair<string, DialogResult>> GetButtons(MessageBoxButtons buttons)
        {
            var list = new List<KeyValuePair<string, DialogResult>>();

            switch (buttons)
            {
                case MessageBoxButtons.OKCancel:
                    list.Add(new KeyValuePair<string, DialogResult>("OK", DialogResult.OK));
                    list.Add(new KeyValuePair<string, DialogResult>("Abbrechen", DialogResult.Cancel));
                    break;
                case MessageBoxButtons.YesNo:
                    list.Add(new KeyValuePair<string, DialogResult>("Ja", DialogResult.Yes));
                    list.Add(new KeyValuePair<string, DialogResult>("Nein", DialogResult.No));
                    break;
                case MessageBoxButtons.YesNoCancel:
                    list.Add(new KeyValuePair<string, DialogResult>("Ja", DialogResult.Yes));
                    list.Add(new KeyValuePair<string, DialogResult>("Nein", DialogResult.No));
                    list.Add(new KeyValuePair<string, DialogResult>("Abbrechen", DialogResult.Cancel));
                    break;
                case MessageBoxButtons.RetryCancel:
                    list.Add(new KeyValuePair<string, DialogResult>("Wiederholen", DialogResult.Retry));
                    list.Add(new KeyValuePair<string, DialogResult>("Abbrechen", DialogResult.Cancel));
                    break;
                case MessageBoxButtons.AbortRetryIgnore:
                    list.Add(new KeyValuePair<string, DialogResult>("Abbrechen", DialogResult.Abort));
                    list.Add(new KeyValuePair<string, DialogResult>("Wiederholen", DialogResult.Retry));
                    list.Add(new KeyValuePair<string, DialogResult>("Ignorieren", DialogResult.Ignore));
                    break;
                default:
                    list.Add(new KeyValuePair<string, DialogResult>("OK", DialogResult.OK));
                    break;
            }

            return list;
        }

        private void InitializeComponent()
        {
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblMessage = new System.Windows.Forms.Label();
            this.cbCheck = new System.Windows.Forms.CheckBox();
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(12, 12);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(48, 48);
            this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(72, 12);
            this.lblMessage.Name = "lblMessage";
            // 
            // cbCheck
            // 
            this.cbCheck.AutoSize = true;
            this.cbCheck.Name = "cbCheck";
            this.cbCheck.TabIndex = 1;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.buttonPanel.Height = 32;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.TabIndex = 0;
            // 
            // FormMessageCheckBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbIcon);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.cbCheck);
            this.Controls.Add(this.buttonPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessageCheckBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
