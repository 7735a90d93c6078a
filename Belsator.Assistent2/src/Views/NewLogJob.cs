/*
 * Implements a modal dialog that collects a logging job's name, measured quantity, channels,
 * sampling interval, duration and storage folder, then hands them to the caller through read-only
 * properties once OK closes it. Construction fills the channel selector and suggests a job name.
 * Load restores the last interval, duration and folder from application settings. Handlers keep
 * the OK button and the time pickers enabled or disabled to match the current input. BtnOk_Click
 * confirms any overwrite, writes the chosen values back to settings and saves them, so the next
 * dialog opens with them.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Controls;
using Belsator.Assistent2.Properties;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Belsator.Assistent2.Views
{
    public partial class NewLogJob : Form
    {
        private readonly Settings settings;

        public NewLogJob(List<IAssistentTarget> list)
        {
            InitializeComponent();
            // The designer checks rbTemp before it wires its handler, so no CheckedChanged fires
            // at startup; the selector and LogJobType are therefore set to Temperature here to
            // match that radio button.
            this.ucChannelSelector1.SetTargets(list, ReadType.Temperature);
            this.ucChannelSelector1.SelectedChannelChanged += UcChannelSelector1_SelectedChannelChanged;

            this.tbJobName.Text = NamesDictionary.GetNextLogJobName();
            this.settings = Settings.Default;
            this.logJobNameExist = false;
            this.LogJobType = ReadType.Temperature;
        }

        public TimeSpan Duration { get; private set; }

        public TimeSpan Interval { get; private set; }

        public string LogJobName
        {
            get { return this.tbJobName.Text; }
        }

        public ReadType LogJobType { get; private set; }

        public List<AssistentChannel> GetSelectedChannel()
        {
            // Copies the selector's current selection into a new list, so later changes in the
            // dialog do not alter what the caller holds.
            return this.ucChannelSelector1.SelectedChannel.ToList();
        }

        private void BtnChangeFile_Click(object sender, EventArgs e)
        {
            using (var folderBrowserDialog1 = new FolderBrowserDialog())
            {
                if (Directory.Exists(this.tbLogPath.Text))
                {
                    folderBrowserDialog1.SelectedPath = this.tbLogPath.Text;
                }
                else
                {
                    folderBrowserDialog1.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                }

                if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                {
                    this.tbLogPath.Text = folderBrowserDialog1.SelectedPath;
                }
            }
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // CustomDataPath is data-bound to tbLogPath in Load, so this builds the file path from
            // the folder the user picked plus the job name and the extension of the file the
            // job's Writer creates there (csv).
            var filePath = Path.Combine(settings.CustomDataPath, this.tbJobName.Text + LoggingFileType.Csv.Description());

            // Answering No returns and leaves the dialog open for a new name; answering Yes, or
            // having no existing file, lets the method go on.
            if (File.Exists(filePath) && MessageCheckBox.ShowQuestion(Resources.ExistText, Resources.ExistTitle, MessageBoxButtons.YesNo, MessageCheckBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            TimeSpan interval;
            if (this.rbConstant.Checked)
            {
                // The constant mode always stores 250 ms; Load treats any saved interval of 250 ms
                // or less as this mode.
                settings.LogInterval = interval = new TimeSpan(0, 0, 0, 0, 250);
                this.Interval = interval;
            }
            else
            {
                settings.LogInterval = interval = this.tpInterval.Value;
                this.Interval = interval;
            }

            if (this.rbEndless.Checked)
            {
                // Endless is stored as TimeSpan.Zero, which Load reads back as endless because its
                // tick count is not greater than zero.
                settings.LogDuration = interval = TimeSpan.Zero;
                this.Duration = interval;
            }
            else
            {
                settings.LogDuration = interval = this.tpDuration.Value;
                this.Duration = interval;
            }

            // Saving here, after both values are set, is what lets the next dialog restore these
            // choices.
            settings.Save();

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void FrmLogJob_Load(object sender, EventArgs e)
        {
            //binding path per recupero path dati
            this.tbLogPath.DataBindings.Add("Text", this.settings, "CustomDataPath", false, DataSourceUpdateMode.OnPropertyChanged);

            // Example: a saved value of 1 s restores the picker and selects rbInterval; a saved
            // value of 250 ms selects rbConstant.
            if (this.settings.LogInterval.TotalMilliseconds > 250d)
            {
                this.tpInterval.Value = this.settings.LogInterval;
                this.rbInterval.Checked = true;
            }
            else
            {
                this.rbConstant.Checked = true;
            }

            if (this.settings.LogDuration.Ticks > 0)
            {
                this.tpDuration.Value = this.settings.LogDuration;
                this.rbDuration.Checked = true;
            }
            else
            {
                this.rbEndless.Checked = true;
            }
        }

        #region "Intervallo"

        private void RadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbConstant.Checked)
            {
                this.tpInterval.Enabled = false;
            }
            else
            {
                this.tpInterval.Enabled = true;
            }
        }

        private void RadioButton4_CheckedChanged(object sender, EventArgs e)
        {
            if (this.rbEndless.Checked)
            {
                this.tpDuration.Enabled = false;
            }
            else
            {
                this.tpDuration.Enabled = true;
            }
        }

        #endregion "Intervallo"

        #region "Gestione errori"

        /// <summary>
        /// True while a name error is shown; SetError and ReleaseError check it so that repeated
        /// calls change the UI only once.
        /// </summary>
        private bool logJobNameExist;

        private void ReleaseError()
        {
            if (this.logJobNameExist)
            {
                this.logJobNameExist = false;
                this.errorLabel.Text = string.Empty;
                this.errorPanel.Visible = false;
                this.btnOk.Enabled = true;
            }
        }

        private void SetError(string errorMessage)
        {
            if (!this.logJobNameExist)
            {
                this.logJobNameExist = true;
                this.errorLabel.Text = errorMessage;
                this.errorPanel.Visible = true;
                this.btnOk.Enabled = false;
            }
        }

        #endregion "Gestione errori"

        private void RBLogVariable_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = (sender as RadioButton);
            if (radioButton.Checked)
            {
                // The Tag is a numeric string set in the designer and cast to ReadType; a Tag that
                // is not numeric would make int.Parse throw.
                LogJobType = (ReadType)int.Parse(radioButton.Tag.ToString());
                // The handler also fires when a button is unchecked, so acting only on Checked
                // keeps the selector from being refreshed twice per change.
                this.ucChannelSelector1.InvalidateChannel(this.LogJobType);
            }
        }

        private void TxtJobName_Leave(object sender, EventArgs e)
        {
            // The name is checked only when the text box loses focus, so a name typed just before
            // OK is pressed is checked at that moment.
            if (NamesDictionary.NameExist(this.tbJobName.Text))
            {
                this.SetError(Resources.ExistTitle);
            }
            else
            {
                this.ReleaseError();
            }
        }

        private void UcChannelSelector1_SelectedChannelChanged(object sender, int e)
        {
            // A nonzero value from the selector enables OK unless a name error is shown; zero
            // disables it.
            if (e != 0 && !this.logJobNameExist)
            {
                this.btnOk.Enabled = true;
            }
            else
            {
                this.btnOk.Enabled = false;
            }
        }
    }
}
