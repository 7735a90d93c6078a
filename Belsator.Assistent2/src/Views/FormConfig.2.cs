/*
 * Lets the user view and edit application settings in a fixed tabbed dialog. The settings object
 * is the shared Settings.Default, so each edit reaches it at once. On Load, the language,
 * separator and auto-search controls are filled by hand while ignoreLoading suppresses their
 * change handlers. The other controls are then data-bound to settings properties. OK saves only
 * when SomethingToSave is true and then closes. FormClosing reloads the stored values when
 * SomethingToSave is still true, dropping unsaved edits and restoring the thread culture if the
 * language had changed.
 */
namespace Belsator.Assistent2.Views
{
	using System;
	using System.ComponentModel;
	using System.Globalization;
	using System.IO;
	using System.Linq;
	using System.Reflection;
	using System.Threading;
	using System.Windows.Forms;

	using Belsator.Assistent2.Properties;
	using Belsator.Dictionaries;
	using Belsator.Enums;
	using Belsator.Logging;
	using Belsator.Utilities;
	using Belsator.Views;

	public class FormConfig : Form
	{
		/// <summary>
		/// Shared Settings.Default instance, not a copy, so every change made in this dialog is
		/// seen application-wide until it is saved or reloaded.
		/// </summary>
		private readonly Settings settings;
		/// <summary>
		/// Identifies this form in log messages and in error stack text built by Stack.
		/// </summary>
		private readonly Source source;

		/// <summary>
		/// True while code sets control values from settings, so the change handlers return early
		/// instead of writing the same values back into settings.
		/// </summary>
		private bool ignoreLoading;
		private IContainer components;
		private Button btnOk;
		private NumericUpDown nudRepeatDelay;
		private Label label3;
		private NumericUpDown numericUpDown1;
		private Label label1;
		private NumericUpDown nudRepeatCntErr;
		private Label lblRepeatCntErr;
		private Label lblBusAddrMax;
		private NumericUpDown nudMaxAsciiAddr;
		private CheckBox cbBusAddrEnable;
		private Button btnStandard;
		private Button btnDeleteProfile;
		private Label label2;
		private CheckedListBox clbProfiles;
		private CheckBox cbAutoReload;
		private Label lblSysDir;
		private TextBox tbSysDir;
		private Button btnSysDir;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private RadioButton rbTab;
		private CheckBox cbAskBeforeClose;
		private CheckBox cbLogAutoClear;
		private RadioButton rbKomma;
		private RadioButton rbSemi;
		private ComboBox cbLanguage;
		private Label lblSeperator;
		private Label lblLogDir;
		private TextBox tbLogDir;
		private Button btnLogDir;
		private Label lblLanguage;
		private TabPage tabPage2;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private Panel panel1;
		private Label label4;
		private NumericUpDown nudMaxModbusAddr;
		private ComboBox cbAutoSearch;
		private Label lblAutoSearch;

		public FormConfig()
		{
			// Runs first so every control field exists before any other member touches it.
			InitializeComponent();
			this.source = new Source(nameof(FormConfig), "Einstellungen");
			this.settings = Settings.Default;

			this.RemovedProfiles = new Lazy<System.Collections.Generic.List<string>>();
		}

		/// <summary>
		/// Gets the profiles to remove.
		/// </summary>
		/// <value>
		/// The profiles to remove.
		/// </value>
		public Lazy<System.Collections.Generic.List<string>> RemovedProfiles { get; private set; }

		/// <summary>
		/// Handles the Click event of the BtnDeleteProfile control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void BtnDeleteProfile_Click(object sender, EventArgs e)
		{
			try
			{
				// Always reads index 0 because removing an item shrinks CheckedItems; the loop
				// ends once no checked item remains, and does not run when nothing is checked.
				while (this.clbProfiles.CheckedItems.Count > 0)
				{
					Logger.WriteMessage(
						this.source.Task,
						ConfigDict.RemoveProfile,
						this.clbProfiles.CheckedItems[0].ToString());

					// Removes from settings before removing from the list, because after the list
					// removal CheckedItems[0] refers to the next checked profile.
					this.settings.RemoveProfile(this.clbProfiles.CheckedItems[0].ToString());
					this.clbProfiles.Items.Remove(this.clbProfiles.CheckedItems[0]);
				}
			}
			catch (Exception exception)
			{
				// Any failure stops the loop, so profiles removed before the error stay removed
				// and the rest stay checked.
				Logger.ShowError(this.source.Stack(MethodBase.GetCurrentMethod().Name), Resources.LeiderError, exception.Message);
			}
		}

		/// <summary>
		/// Handles the Click event of the BtnLogDir control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void BtnLogDir_Click(object sender, EventArgs e)
		{
			try
			{
				using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
				{
					// Starts the dialog at the current folder when it exists, otherwise at the
					// common application data folder, for example after the stored path was
					// deleted.
					if (Directory.Exists(this.tbLogDir.Text))
					{
						folderBrowserDialog.SelectedPath = this.tbLogDir.Text;
					}
					else
					{
						folderBrowserDialog.SelectedPath = Environment.GetFolderPath(
							Environment.SpecialFolder.CommonApplicationData);
					}

					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						// The text box is read-only, so this dialog is the only way to change it;
						// the OnPropertyChanged binding set up in Load pushes the new text into
						// LogPath.
						this.tbLogDir.Text = folderBrowserDialog.SelectedPath;
					}
				}
			}
			catch (Exception exception)
			{
				Logger.ShowError(
					this.source.Stack(MethodBase.GetCurrentMethod().Name),
					Resources.LeiderError,
					exception.Message);
			}
		}

		/// <summary>
		/// Handles the Click event of the BtnOk control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void BtnOk_Click(object sender, EventArgs e)
		{
			// Nothing is written or reported when no setting changed; the form closes either way.
			if (this.settings.SomethingToSave)
			{
				this.settings.Save();

				Logger.WriteMessage(this.source.Task, ConfigDict.Save);

				MessageCheckBox.ShowAgreement(Resources.SpeichernMsg, Resources.SpeichernCaption);
			}

			// Close raises FormClosing, which reloads from storage only if SomethingToSave is
			// still true after the save.
			this.Close();
		}

		/// <summary>
		/// Handles the Click event of the BtnStandard control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void BtnStandard_Click(object sender, EventArgs e)
		{
			Logger.WriteMessage(this.source.Task, ConfigDict.ResetOptions);
			// Reset restores defaults in settings; the manually filled controls below must then be
			// resynced, because they have no data binding.
			this.settings.Reset();
			// Set so the index and Checked changes below do not fire handlers that would write
			// back into settings or switch the thread culture.
			this.ignoreLoading = true;
			switch (this.settings.CultureInfo)
			{
				case "de":
					this.cbLanguage.SelectedIndex = 1;
					break;
				default:
					this.cbLanguage.SelectedIndex = 0;
					break;
			}

			switch (this.settings.Seperator)
			{
				case ',':
					this.rbKomma.Checked = true;
					break;

				case ';':
					this.rbSemi.Checked = true;
					break;

				default:
					this.rbTab.Checked = true;
					break;
			}

			// Uses the enum's integer value as the combo index, which matches only while the enum
			// values are 0, 1, 2 in the order Load added them.
			this.cbAutoSearch.SelectedIndex = (int)this.settings.AutoSearchType;

			this.ignoreLoading = false;
		}

		/// <summary>
		/// Handles the Click event of the BtnSysDir control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void BtnSysDir_Click(object sender, EventArgs e)
		{
			try
			{
				using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
				{
					// Same folder choice as for the log directory; the OnPropertyChanged binding
					// from Load copies the chosen path into SysPath.
					if (Directory.Exists(this.tbSysDir.Text))
					{
						folderBrowserDialog.SelectedPath = this.tbSysDir.Text;
					}
					else
					{
						folderBrowserDialog.SelectedPath = Environment.GetFolderPath(
							Environment.SpecialFolder.CommonApplicationData);
					}

					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						this.tbSysDir.Text = folderBrowserDialog.SelectedPath;
					}
				}
			}
			catch (Exception exception)
			{
				Logger.ShowError(
					this.source.Stack(MethodBase.GetCurrentMethod().Name),
					Resources.LeiderError,
					exception.Message);
			}
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the cbAutoSearch control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void CbAutoSearch_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ignoreLoading)
			{
				return;
			}

			// Index 2 maps to Vollstaendig, and any index outside 0 to 2, such as -1 when nothing
			// is selected, falls back to Aus.
			switch (this.cbAutoSearch.SelectedIndex)
			{
				case 0:
					this.settings.AutoSearchType = AutoSearchType.Aus;
					break;

				case 1:
					this.settings.AutoSearchType = AutoSearchType.WenigeAdressen;
					break;

				case 2:
					this.settings.AutoSearchType = AutoSearchType.Vollstaendig;
					break;

				default:
					this.settings.AutoSearchType = AutoSearchType.Aus;
					break;
			}
		}

		/// <summary>
		/// Handles the SelectedIndexChanged event of the CbLanguage control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void CbLanguage_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.ignoreLoading)
			{
				return;
			}

			// Index 1 selects "de"; index 0 and any other index select "en", the same mapping Load
			// uses in reverse.
			if (this.cbLanguage.SelectedIndex == 1)
			{
				this.settings.CultureInfo = "de";
				// Both cultures are set: CurrentCulture affects number and date formatting,
				// CurrentUICulture affects which resources load.
				Thread.CurrentThread.CurrentCulture = new CultureInfo(this.settings.CultureInfo);
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.settings.CultureInfo);
			}
			else
			{
				this.settings.CultureInfo = "en";
				Thread.CurrentThread.CurrentCulture = new CultureInfo(this.settings.CultureInfo);
				Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.settings.CultureInfo);
			}

			// Relabels this open dialog at once, then raises the settings event so other listeners
			// can follow the new language.
			this.ChangeLanguage(this, this.settings.CultureInfo);
			this.settings.OnLanguageChanged(new EventArgs<string>(this.settings.CultureInfo));
		}

		/// <summary>
		/// Changes the language.
		/// </summary>
		/// <param name="parent">
		/// The parent.
		/// </param>
		/// <param name="lang">
		/// The lang.
		/// </param>
		private void ChangeLanguage(Control parent, string lang)
		{
			// Re-applies the form's resource entries for the given culture to one control, keyed
			// by its Name, then recurses into its children, so every nested control on each tab
			// page is relabelled.
			var resources = new ComponentResourceManager(typeof(FormConfig));
			resources.ApplyResources(parent, parent.Name, new CultureInfo(lang));

			foreach (Control control in parent.Controls)
			{
				this.ChangeLanguage(control, lang);
			}
		}

		/// <summary>
		/// Handles the FormClosing event of the FormConfig control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.
		/// </param>
		private void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (this.settings.SomethingToSave)
			{
				// Keeps the culture in effect before Reload so the code can tell whether
				// discarding changes also changes the language.
				string culture = this.settings.CultureInfo;
				// Reload discards every unsaved edit, including the language, separator and
				// auto-search values written directly by the handlers.
				this.settings.Reload();
				// Restores the thread culture and notifies listeners only when the stored language
				// differs, for example when "en" was chosen but "de" is stored.
				if (this.settings.CultureInfo != culture)
				{
					Thread.CurrentThread.CurrentCulture = new CultureInfo(this.settings.CultureInfo);
					Thread.CurrentThread.CurrentUICulture = new CultureInfo(this.settings.CultureInfo);
					this.settings.OnLanguageChanged(new EventArgs<string>(this.settings.CultureInfo));
				}
			}
		}

		/// <summary>
		/// Handles the Load event of the FormConfig control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void FormConfig_Load(object sender, EventArgs e)
		{
			// Kept true until the three manually filled controls are set; bindings below do not
			// depend on it.
			this.ignoreLoading = true;

			// Sprache
			switch (this.settings.CultureInfo)
			{
				case "de":
					this.cbLanguage.SelectedIndex = 1;
					break;
				default:
					this.cbLanguage.SelectedIndex = 0;
					break;
			}

			// Trennzeichen
			switch (this.settings.Seperator)
			{
				case ',':
					this.rbKomma.Checked = true;
					break;

				case ';':
					this.rbSemi.Checked = true;
					break;

				default:
					this.rbTab.Checked = true;
					break;
			}

			// AutoSearchType
			foreach (AutoSearchType autoSearchType in Enum.GetValues(typeof(AutoSearchType)).Cast<AutoSearchType>())
			{
				// Adds one entry per enum value in ascending value order, which the SelectedIndex
				// cast on the next line relies on.
				this.cbAutoSearch.Items.Add(autoSearchType.GetDisplayDescription());
			}

			// Adding items must happen first; setting SelectedIndex on an empty combo would be out
			// of range.
			this.cbAutoSearch.SelectedIndex = (int)this.settings.AutoSearchType;

			this.ignoreLoading = false;

			// Profile
			foreach (string profileName in this.settings.Profiles)
			{
				this.clbProfiles.Items.Add(profileName);
			}

			// Log-Dir
			this.tbLogDir.DataBindings.Add("Text", this.settings, "LogPath", false, DataSourceUpdateMode.OnPropertyChanged);

			// GerätehistoryDir
			this.tbSysDir.DataBindings.Add("Text", this.settings, "SysPath", false, DataSourceUpdateMode.OnPropertyChanged);

			// Rechnerbusadresse
			this.nudMaxAsciiAddr.DataBindings.Add("Value", this.settings, "MaxAsciiAdr", false, DataSourceUpdateMode.OnPropertyChanged);
			// Binds the numeric control's Enabled state to the same BusAdrEnable value as the
			// check box, so unchecking the box disables the address field.
			this.nudMaxAsciiAddr.DataBindings.Add("Enabled", this.settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);

			// Modbusbusadresse
			this.nudMaxModbusAddr.DataBindings.Add("Value", this.settings, "MaxModbusAdr", false, DataSourceUpdateMode.OnPropertyChanged);

			// Clear-Log
			this.cbLogAutoClear.DataBindings.Add("Checked", this.settings, "ClearLogs", false, DataSourceUpdateMode.OnPropertyChanged);

			// AskBeforeClose
			this.cbAskBeforeClose.DataBindings.Add("Checked", this.settings, "AskBeforeClose", false, DataSourceUpdateMode.OnPropertyChanged);

			// BusAdrEnable
			this.cbBusAddrEnable.DataBindings.Add("Checked", this.settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);

			// AutoReload
			this.cbAutoReload.DataBindings.Add("Checked", this.settings, "AutoLoad", false, DataSourceUpdateMode.OnPropertyChanged);

			// Wiederholungen bei Error
			this.nudRepeatCntErr.DataBindings.Add("Value", this.settings, "RepeatCounter", false, DataSourceUpdateMode.OnValidation);
			// These three use OnValidation, so a new value reaches settings only when the control
			// validates, usually on losing focus, not on every change.
			this.numericUpDown1.DataBindings.Add("Value", this.settings, "TimeOut", false, DataSourceUpdateMode.OnValidation);
			this.nudRepeatDelay.DataBindings.Add("Value", this.settings, "RepeatDelay", false, DataSourceUpdateMode.OnValidation);
		}

		/// <summary>
		/// Handles the CheckedChanged event of the Seperator control.
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// The <see cref="System.EventArgs"/> instance containing the event data.
		/// </param>
		private void Seperator_CheckedChanged(object sender, EventArgs e)
		{
			if (this.ignoreLoading)
			{
				return;
			}

			// CheckedChanged fires for the button being unchecked as well as the one being
			// checked, so only the checked button writes a value.
			RadioButton radioButton = sender as RadioButton;
			if (radioButton.Checked)
			{
				// The tab button's Tag is the string "t" rather than a tab character; the comma
				// and semicolon buttons carry their actual character as a one-character string.
				if (radioButton.Tag.ToString() == "t")
				{
					this.settings.Seperator = '\t';
				}
				else
				{
					// Convert.ToChar accepts a one-character string, so the Tag "," becomes ','
					// and ";" becomes ';'.
					this.settings.Seperator = Convert.ToChar(radioButton.Tag);
				}
			}
		}

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to
		/// release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container only on an explicit Dispose call and only when it
			// was created.
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and tab layout. Designer limits: repeat delay 500 to 5000 (default
		/// 1000), timeout 500 to 3000 (default 1000), error repeats 0 to 5 (default 3), and both
		/// bus address maxima 1 to 255 (default 10).
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfig));
			this.btnOk = new System.Windows.Forms.Button();
			this.nudRepeatDelay = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.nudRepeatCntErr = new System.Windows.Forms.NumericUpDown();
			this.lblRepeatCntErr = new System.Windows.Forms.Label();
			this.lblBusAddrMax = new System.Windows.Forms.Label();
			this.nudMaxAsciiAddr = new System.Windows.Forms.NumericUpDown();
			this.cbBusAddrEnable = new System.Windows.Forms.CheckBox();
			this.btnStandard = new System.Windows.Forms.Button();
			this.lblSysDir = new System.Windows.Forms.Label();
			this.tbSysDir = new System.Windows.Forms.TextBox();
			this.btnSysDir = new System.Windows.Forms.Button();
			this.btnDeleteProfile = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.clbProfiles = new System.Windows.Forms.CheckedListBox();
			this.cbAutoReload = new System.Windows.Forms.CheckBox();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.rbTab = new System.Windows.Forms.RadioButton();
			this.cbAskBeforeClose = new System.Windows.Forms.CheckBox();
			this.cbLogAutoClear = new System.Windows.Forms.CheckBox();
			this.rbKomma = new System.Windows.Forms.RadioButton();
			this.rbSemi = new System.Windows.Forms.RadioButton();
			this.cbLanguage = new System.Windows.Forms.ComboBox();
			this.lblSeperator = new System.Windows.Forms.Label();
			this.lblLogDir = new System.Windows.Forms.Label();
			this.tbLogDir = new System.Windows.Forms.TextBox();
			this.btnLogDir = new System.Windows.Forms.Button();
			this.lblLanguage = new System.Windows.Forms.Label();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.cbAutoSearch = new System.Windows.Forms.ComboBox();
			this.lblAutoSearch = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.nudMaxModbusAddr = new System.Windows.Forms.NumericUpDown();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.nudRepeatDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRepeatCntErr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxAsciiAddr)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.tabPage3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxModbusAddr)).BeginInit();
			this.tabPage4.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOk_Click);
			// 
			// nudRepeatDelay
			// 
			resources.ApplyResources(this.nudRepeatDelay, "nudRepeatDelay");
			this.nudRepeatDelay.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
			this.nudRepeatDelay.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudRepeatDelay.Name = "nudRepeatDelay";
			this.nudRepeatDelay.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// numericUpDown1
			// 
			resources.ApplyResources(this.numericUpDown1, "numericUpDown1");
			this.numericUpDown1.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// nudRepeatCntErr
			// 
			resources.ApplyResources(this.nudRepeatCntErr, "nudRepeatCntErr");
			this.nudRepeatCntErr.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
			this.nudRepeatCntErr.Name = "nudRepeatCntErr";
			this.nudRepeatCntErr.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
			// 
			// lblRepeatCntErr
			// 
			resources.ApplyResources(this.lblRepeatCntErr, "lblRepeatCntErr");
			this.lblRepeatCntErr.Name = "lblRepeatCntErr";
			// 
			// lblBusAddrMax
			// 
			resources.ApplyResources(this.lblBusAddrMax, "lblBusAddrMax");
			this.lblBusAddrMax.Name = "lblBusAddrMax";
			// 
			// nudMaxAsciiAddr
			// 
			resources.ApplyResources(this.nudMaxAsciiAddr, "nudMaxAsciiAddr");
			this.nudMaxAsciiAddr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nudMaxAsciiAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaxAsciiAddr.Name = "nudMaxAsciiAddr";
			this.nudMaxAsciiAddr.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// cbBusAddrEnable
			// 
			resources.ApplyResources(this.cbBusAddrEnable, "cbBusAddrEnable");
			this.cbBusAddrEnable.Name = "cbBusAddrEnable";
			this.cbBusAddrEnable.UseVisualStyleBackColor = true;
			// 
			// btnStandard
			// 
			resources.ApplyResources(this.btnStandard, "btnStandard");
			this.btnStandard.Name = "btnStandard";
			this.btnStandard.UseVisualStyleBackColor = true;
			this.btnStandard.Click += new System.EventHandler(this.BtnStandard_Click);
			// 
			// lblSysDir
			// 
			resources.ApplyResources(this.lblSysDir, "lblSysDir");
			this.lblSysDir.Name = "lblSysDir";
			// 
			// tbSysDir
			// 
			resources.ApplyResources(this.tbSysDir, "tbSysDir");
			this.tbSysDir.Name = "tbSysDir";
			this.tbSysDir.ReadOnly = true;
			// 
			// btnSysDir
			// 
			resources.ApplyResources(this.btnSysDir, "btnSysDir");
			this.btnSysDir.Name = "btnSysDir";
			this.btnSysDir.UseVisualStyleBackColor = true;
			this.btnSysDir.Click += new System.EventHandler(this.BtnSysDir_Click);
			// 
			// btnDeleteProfile
			// 
			resources.ApplyResources(this.btnDeleteProfile, "btnDeleteProfile");
			this.btnDeleteProfile.Name = "btnDeleteProfile";
			this.btnDeleteProfile.UseVisualStyleBackColor = true;
			this.btnDeleteProfile.Click += new System.EventHandler(this.BtnDeleteProfile_Click);
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// clbProfiles
			// 
			resources.ApplyResources(this.clbProfiles, "clbProfiles");
			this.clbProfiles.FormattingEnabled = true;
			this.clbProfiles.Name = "clbProfiles";
			// 
			// cbAutoReload
			// 
			resources.ApplyResources(this.cbAutoReload, "cbAutoReload");
			this.cbAutoReload.Name = "cbAutoReload";
			this.cbAutoReload.UseVisualStyleBackColor = true;
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Controls.Add(this.rbTab);
			this.tabPage1.Controls.Add(this.cbAskBeforeClose);
			this.tabPage1.Controls.Add(this.cbLogAutoClear);
			this.tabPage1.Controls.Add(this.rbKomma);
			this.tabPage1.Controls.Add(this.rbSemi);
			this.tabPage1.Controls.Add(this.cbLanguage);
			this.tabPage1.Controls.Add(this.lblSeperator);
			this.tabPage1.Controls.Add(this.lblLogDir);
			this.tabPage1.Controls.Add(this.tbLogDir);
			this.tabPage1.Controls.Add(this.btnLogDir);
			this.tabPage1.Controls.Add(this.lblLanguage);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// rbTab
			// 
			resources.ApplyResources(this.rbTab, "rbTab");
			this.rbTab.Name = "rbTab";
			this.rbTab.TabStop = true;
			this.rbTab.Tag = "t";
			this.rbTab.UseVisualStyleBackColor = true;
			this.rbTab.CheckedChanged += new System.EventHandler(this.Seperator_CheckedChanged);
			// 
			// cbAskBeforeClose
			// 
			resources.ApplyResources(this.cbAskBeforeClose, "cbAskBeforeClose");
			this.cbAskBeforeClose.Name = "cbAskBeforeClose";
			this.cbAskBeforeClose.UseVisualStyleBackColor = true;
			// 
			// cbLogAutoClear
			// 
			resources.ApplyResources(this.cbLogAutoClear, "cbLogAutoClear");
			this.cbLogAutoClear.Name = "cbLogAutoClear";
			this.cbLogAutoClear.UseVisualStyleBackColor = true;
			// 
			// rbKomma
			// 
			resources.ApplyResources(this.rbKomma, "rbKomma");
			this.rbKomma.Name = "rbKomma";
			this.rbKomma.TabStop = true;
			this.rbKomma.Tag = ",";
			this.rbKomma.UseVisualStyleBackColor = true;
			this.rbKomma.CheckedChanged += new System.EventHandler(this.Seperator_CheckedChanged);
			// 
			// rbSemi
			// 
			resources.ApplyResources(this.rbSemi, "rbSemi");
			this.rbSemi.Name = "rbSemi";
			this.rbSemi.TabStop = true;
			this.rbSemi.Tag = ";";
			this.rbSemi.UseVisualStyleBackColor = true;
			this.rbSemi.CheckedChanged += new System.EventHandler(this.Seperator_CheckedChanged);
			// 
			// cbLanguage
			// 
			resources.ApplyResources(this.cbLanguage, "cbLanguage");
			this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbLanguage.FormattingEnabled = true;
			this.cbLanguage.Items.AddRange(new object[] {
            resources.GetString("cbLanguage.Items"),
            resources.GetString("cbLanguage.Items1")});
			this.cbLanguage.Name = "cbLanguage";
			this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.CbLanguage_SelectedIndexChanged);
			// 
			// lblSeperator
			// 
			resources.ApplyResources(this.lblSeperator, "lblSeperator");
			this.lblSeperator.Name = "lblSeperator";
			// 
			// lblLogDir
			// 
			resources.ApplyResources(this.lblLogDir, "lblLogDir");
			this.lblLogDir.Name = "lblLogDir";
			// 
			// tbLogDir
			// 
			resources.ApplyResources(this.tbLogDir, "tbLogDir");
			this.tbLogDir.Name = "tbLogDir";
			this.tbLogDir.ReadOnly = true;
			// 
			// btnLogDir
			// 
			resources.ApplyResources(this.btnLogDir, "btnLogDir");
			this.btnLogDir.Name = "btnLogDir";
			this.btnLogDir.UseVisualStyleBackColor = true;
			this.btnLogDir.Click += new System.EventHandler(this.BtnLogDir_Click);
			// 
			// lblLanguage
			// 
			resources.ApplyResources(this.lblLanguage, "lblLanguage");
			this.lblLanguage.Name = "lblLanguage";
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Controls.Add(this.lblSysDir);
			this.tabPage2.Controls.Add(this.tbSysDir);
			this.tabPage2.Controls.Add(this.cbAutoReload);
			this.tabPage2.Controls.Add(this.btnSysDir);
			this.tabPage2.Controls.Add(this.clbProfiles);
			this.tabPage2.Controls.Add(this.btnDeleteProfile);
			this.tabPage2.Controls.Add(this.label2);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Controls.Add(this.cbAutoSearch);
			this.tabPage3.Controls.Add(this.lblAutoSearch);
			this.tabPage3.Controls.Add(this.label4);
			this.tabPage3.Controls.Add(this.nudMaxModbusAddr);
			this.tabPage3.Controls.Add(this.lblBusAddrMax);
			this.tabPage3.Controls.Add(this.cbBusAddrEnable);
			this.tabPage3.Controls.Add(this.nudMaxAsciiAddr);
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// cbAutoSearch
			// 
			resources.ApplyResources(this.cbAutoSearch, "cbAutoSearch");
			this.cbAutoSearch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbAutoSearch.FormattingEnabled = true;
			this.cbAutoSearch.Name = "cbAutoSearch";
			this.cbAutoSearch.SelectedIndexChanged += new System.EventHandler(this.CbAutoSearch_SelectedIndexChanged);
			// 
			// lblAutoSearch
			// 
			resources.ApplyResources(this.lblAutoSearch, "lblAutoSearch");
			this.lblAutoSearch.Name = "lblAutoSearch";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// nudMaxModbusAddr
			// 
			resources.ApplyResources(this.nudMaxModbusAddr, "nudMaxModbusAddr");
			this.nudMaxModbusAddr.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.nudMaxModbusAddr.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.nudMaxModbusAddr.Name = "nudMaxModbusAddr";
			this.nudMaxModbusAddr.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// tabPage4
			// 
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Controls.Add(this.nudRepeatDelay);
			this.tabPage4.Controls.Add(this.lblRepeatCntErr);
			this.tabPage4.Controls.Add(this.label3);
			this.tabPage4.Controls.Add(this.nudRepeatCntErr);
			this.tabPage4.Controls.Add(this.numericUpDown1);
			this.tabPage4.Controls.Add(this.label1);
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Controls.Add(this.btnOk);
			this.panel1.Controls.Add(this.btnStandard);
			this.panel1.Name = "panel1";
			// 
			// FormConfig
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormConfig";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfig_FormClosing);
			this.Load += new System.EventHandler(this.FormConfig_Load);
			((System.ComponentModel.ISupportInitialize)(this.nudRepeatDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRepeatCntErr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxAsciiAddr)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudMaxModbusAddr)).EndInit();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
