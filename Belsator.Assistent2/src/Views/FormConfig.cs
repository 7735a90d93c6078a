/*
 * Edits the shared settings object in place while the dialog is open, and persists those edits
 * only when OK is pressed. On Load the controls are filled from the settings while ignoreLoading
 * suppresses their change handlers, and most controls are then data-bound so that edits land in
 * the settings immediately. Language, separator and auto-search type are not bound; their own
 * handlers write them instead. OK saves when SomethingToSave reports changes, and every close then
 * passes through FormClosing, which reloads the stored values and so drops edits that were not
 * saved. Profile deletion goes to settings.RemoveProfile right away, independently of OK.
 */
using Belsator.Assistent2.Controls;
using Belsator.Enums;
using Belsator.Assistent2.Properties;
using Belsator.Logging;
using Belsator.Dictionaries;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Belsator.Utilities;
using Belsator.Views;

namespace Belsator.Assistent2.Views
{
    /// <summary>
    /// Configurationsdialog
    /// </summary>
    public partial class FormConfig : Form
    {
        /// <summary>
        /// Liste der zu löschenden Profile nach Dialog
        /// </summary>
        public Lazy<List<string>> RemovedProfiles { get; private set; }

        #region Privat

        /// <summary>
        /// Einstellungsklasse
        /// </summary>
        readonly Settings settings;

        /// <summary>
        /// Ereigniss ignorieren
        /// </summary>
        bool ignoreLoading;

        #endregion

        #region Konstruktur

        /// <summary>
        /// Initialisierung der Klasse FormConfig 
        /// </summary>
        public FormConfig()
        {
            InitializeComponent();

            // All edits made in this dialog go into this instance directly, so they are visible to
            // any other code that reads it before Save is called.
            settings = Settings.Default;
            // The default Lazy constructor creates the list with its parameterless constructor on
            // the first read of Value.
            RemovedProfiles = new Lazy<List<string>>();
        }

        #endregion

        #region Ereigniss-Methoden

        /// <summary>
        /// OK Button gedrückt
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void BtnOk_Click(object sender, EventArgs e)
        {
            if (settings.SomethingToSave)
            {
                settings.Save();
                Logger.WriteMessage(ConfigDict.Save);
                MessageCheckBox.ShowAgreement(Resources.SpeichernMsg, Resources.SpeichernCaption);                
            }

            // Close raises FormClosing, which reloads the settings if SomethingToSave still
            // reports pending changes; after a save this reads back what was just stored.
            Close();
        }

        /// <summary>
        /// Standard Button gedrückt
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void BtnStandard_Click(object sender, EventArgs e)
        {
            Logger.WriteMessage(ConfigDict.ResetOptions);
            // The bound controls re-read the reset values through their bindings (Mono's bindings do
            // not follow PropertyChanged), but language, separator and auto-search are unbound, so
            // they are set by hand below.
            settings.Reset();
            foreach (Binding binding in BindingContext[settings].Bindings)
                binding.ReadValue();

            // This suppresses the handlers, so the language combo shows the reset culture without
            // reapplying resources or changing the thread culture.
            ignoreLoading = true;

            if (settings.CultureInfo == "de")
            {
                cbLanguage.SelectedIndex = 1;
            }
            else
            {
                cbLanguage.SelectedIndex = 0;
            }

            // Any separator other than a comma or a semicolon selects the tab button; for example,
            // a stored '|' checks rbTab.
            switch (settings.Seperator)
            {
                case ',':
                    rbKomma.Checked = true;
                    break;
                case ';':
                    rbSemi.Checked = true;
                    break;
                default:
                    rbTab.Checked = true;
                    break;
            }

            // The combo index is taken as the enum's numeric value; for example, a value of 2
            // selects the third entry that Load added.
            cbAutoSearch.SelectedIndex = (int)settings.AutoSearchType;

            ignoreLoading = false;
        }

        /// <summary>
        /// Sprache geändert
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void CbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreLoading)
                return;

            // Index 1 means German and every other index means English. Both the formatting
            // culture and the UI culture are set, so number formats and resource lookups follow
            // the choice.
            if (cbLanguage.SelectedIndex == 1)
            {
                settings.CultureInfo = "de";
                Thread.CurrentThread.CurrentCulture = new CultureInfo(settings.CultureInfo);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.CultureInfo);
            }
            else
            {
                settings.CultureInfo = "en";
                Thread.CurrentThread.CurrentCulture = new CultureInfo(settings.CultureInfo);
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.CultureInfo);
            }

            // The resources are reapplied to the whole control tree first, and then the settings
            // raise their language event with the new culture name for other listeners.
            ChangeLanguage(this, settings.CultureInfo);
            settings.OnLanguageChanged(new EventArgs<string>(settings.CultureInfo));
        }

        /// <summary>
        /// Sprachauswahl
        /// </summary>
        /// <param name="parent">Enthaltenen Formular</param>
        /// <param name="lang">auszustellenden Sprache</param>
        void ChangeLanguage(Control parent, string lang)
        {
            // Resources are looked up under each control's Name in the FormConfig resource set, so
            // renaming a control breaks its translation. The explicit culture makes the lookup
            // independent of the thread culture.
            var resources = new ComponentResourceManager(typeof(FormConfig));
            resources.ApplyResources(parent, parent.Name, new CultureInfo(lang));

            // The recursion is depth-first through all child controls, and each call builds its
            // own resource manager.
            foreach (Control c in parent.Controls)
            {
                ChangeLanguage(c, lang);
            }
        }

        /// <summary>
        /// Fenster geschlossen
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void FormConfig_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Reload re-reads the stored values, so edits still pending in the shared object are
            // discarded on every close path that did not save them.
            if (settings.SomethingToSave)
            {
                var culture = settings.CultureInfo;
                settings.Reload();
                if (settings.CultureInfo != culture)
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(settings.CultureInfo);
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.CultureInfo);
                    settings.OnLanguageChanged(new EventArgs<string>(settings.CultureInfo));
                }
            }
        }

        /// <summary>
        /// vor dem ersten Anzeigen
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void FormConfig_Load(object sender, EventArgs e)
        {
            // This must be set before any index is selected, otherwise the change handlers would
            // write back to the settings and reapply the culture during the fill.
            ignoreLoading = true;

            if (settings.CultureInfo == "de")
            {
                cbLanguage.SelectedIndex = 1;
            }
            else
            {
                cbLanguage.SelectedIndex = 0;
            }

            switch (settings.Seperator)
            {
                case ',':
                    rbKomma.Checked = true;
                    break;
                case ';':
                    rbSemi.Checked = true;
                    break;
                default:
                    rbTab.Checked = true;
                    break;
            }

            // Enum.GetValues returns the values sorted by numeric value, so each entry's index
            // equals its value only while the values run 0, 1, 2 without gaps.
            // CbAutoSearch_SelectedIndexChanged relies on this same order.
            foreach (var item in (AutoSearchType[])Enum.GetValues(typeof(AutoSearchType)))
            {
                cbAutoSearch.Items.Add(item.GetDisplayDescription());
            }

            // The items must exist before SelectedIndex is set, because an index beyond the item
            // count throws ArgumentOutOfRangeException.
            cbAutoSearch.SelectedIndex = (int)settings.AutoSearchType;
            ignoreLoading = false;

            // The profile list is copied once and is not bound, so deletion has to update the
            // settings and the list separately.
            foreach (var profile in settings.Profiles)
            {
                clbProfiles.Items.Add(profile);
            }

            // With OnPropertyChanged, each change to a control's value is pushed into the settings
            // at once, including the Text set in code after a folder is browsed.
            tbLogDir.DataBindings.Add("Text", settings, "AppLogPath", false, DataSourceUpdateMode.OnPropertyChanged);
            tbSysDir.DataBindings.Add("Text", settings, "SysPath", false, DataSourceUpdateMode.OnPropertyChanged);
            
            nudMinAsciiAddr.DataBindings.Add("Value", settings, "MinAsciiAdr", false, DataSourceUpdateMode.OnPropertyChanged);
            // Both ASCII address boxes bind Enabled to BusAdrEnable, the same property that
            // cgbAsciiBusEnable's Checked is bound to, so unticking the group disables them.
            nudMinAsciiAddr.DataBindings.Add("Enabled", settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);
            nudMaxAsciiAddr.DataBindings.Add("Value", settings, "MaxAsciiAdr", false, DataSourceUpdateMode.OnPropertyChanged);
            nudMaxAsciiAddr.DataBindings.Add("Enabled", settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);

            nudMinModbusAddr.DataBindings.Add("Value", settings, "MinModbusAdr", false, DataSourceUpdateMode.OnPropertyChanged);
            nudMaxModbusAddr.DataBindings.Add("Value", settings, "MaxModbusAdr", false, DataSourceUpdateMode.OnPropertyChanged);

            cbLogAutoClear.DataBindings.Add("Checked", settings, "ClearLogs", false, DataSourceUpdateMode.OnPropertyChanged);
            cbAskBeforeClose.DataBindings.Add("Checked", settings, "AskBeforeClose", false, DataSourceUpdateMode.OnPropertyChanged);
            cgbAsciiBusEnable.DataBindings.Add("Checked", settings, "BusAdrEnable", false, DataSourceUpdateMode.OnPropertyChanged);
            cbAutoReload.DataBindings.Add("Checked", settings, "AutoLoad", false, DataSourceUpdateMode.OnPropertyChanged);
       
            // With OnValidation, these values reach the settings only when the control is
            // validated, for example when focus moves to the OK button. The designer limits them
            // to 0–5 retries, a 500–3000 timeout and a 500–5000 delay.
            nudRepeatCntErr.DataBindings.Add("Value", settings, "RepeatCounter", false, DataSourceUpdateMode.OnValidation);
            numericUpDown1.DataBindings.Add("Value", settings, "TimeOut", false, DataSourceUpdateMode.OnValidation);
            nudRepeatDelay.DataBindings.Add("Value", settings, "RepeatDelay", false, DataSourceUpdateMode.OnValidation);
        }

        /// <summary>
        /// Trennzeichen geändert
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void Seperator_CheckedChanged(object sender, EventArgs e)
        {
            if (ignoreLoading)
                return;

            // All three radio buttons share this handler and fire it both when they are checked
            // and when they are unchecked, so only the newly checked button writes.
            var radio = sender as RadioButton;
            if (radio.Checked)
            {                
                // The tab button's Tag is the letter "t" and is mapped to '\t' explicitly. The
                // other Tags are the separator character itself; for example, ";" converts to ';'.
                if (radio.Tag.ToString() == "t")
                {
                    settings.Seperator = '\t';
                    return;
                }
                settings.Seperator = Convert.ToChar(radio.Tag);

            }
        }

        /// <summary>
        /// Markierte Profile löschen
        /// </summary>
        /// <param name="sender">Objekt auslösend</param>
        /// <param name="e">Ereigniss Argumente</param>
        void BtnDeleteProfile_Click(object sender, EventArgs e)
        {
            try
            {
                // The loop always removes the first checked item and then re-reads CheckedItems,
                // because removing an item changes that collection and walking it by index would
                // skip entries.
                while(clbProfiles.CheckedItems.Count > 0)
                {
                    Logger.WriteMessage(ConfigDict.RemoveProfile);
                    Logger.WriteDebug(clbProfiles.CheckedItems[0].ToString());

                    // The settings are updated before the list, so if RemoveProfile throws, the
                    // loop stops, the item stays visible, and the error is shown.
                    settings.RemoveProfile(clbProfiles.CheckedItems[0].ToString());
                    clbProfiles.Items.Remove(clbProfiles.CheckedItems[0]);
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// Das Log Verzeichniss wird über einen Dialog angegeben
        /// </summary>
        /// <param name="sender">Objekt, was das Ereigniss ausgelöst hat</param>
        /// <param name="e">Argumente des Ereigniss</param>
        void BtnLogDir_Click(object sender, EventArgs e)
        {
            try
            {
                using (var ofd = new FolderBrowserDialog())
                {
                    // The browser starts in the current folder if it exists and otherwise in the
                    // common application data folder. The chosen path goes into the read-only text
                    // box, and its binding carries it into the settings.
                    if (Directory.Exists(tbLogDir.Text))
                    {
                        ofd.SelectedPath = tbLogDir.Text;
                    }
                    else
                    {
                        ofd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    }

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        tbLogDir.Text = ofd.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// Das System Verzeichniss wird über einen Dialog angegeben
        /// </summary>
        /// <param name="sender">Objekt, was das Ereigniss ausgelöst hat</param>
        /// <param name="e">Argumente des Ereigniss</param>
        void BtnSysDir_Click(object sender, EventArgs e)
        {
            try
            {
                using (var ofd = new FolderBrowserDialog())
                {
                    // This follows the same pattern as BtnLogDir_Click, with the chosen path
                    // reaching SysPath through tbSysDir's binding.
                    if (Directory.Exists(tbSysDir.Text))
                    {
                        ofd.SelectedPath = tbSysDir.Text;
                    }
                    else
                    {
                        ofd.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
                    }

                    if (ofd.ShowDialog() == DialogResult.OK)
                    {
                        tbSysDir.Text = ofd.SelectedPath;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.LeiderError, ex);
            }
        }

        /// <summary>
        /// AutoSearch Ereigniss
        /// </summary>
        /// <param name="sender">Objekt, welches das Ereigniss ausgelöst hat</param>
        /// <param name="e">Argumente des Ereigniss</param>
        void CbAutoSearch_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ignoreLoading)
                return;

            // This mapping must match the order in which Load added the items. Any other index,
            // such as -1 with nothing selected, falls back to None.
            switch (cbAutoSearch.SelectedIndex)
            {
                case 0:
                    settings.AutoSearchType = AutoSearchType.None;
                    break;
                case 1:
                    settings.AutoSearchType = AutoSearchType.Ascii;
                    break;
                case 2:
                    settings.AutoSearchType = AutoSearchType.Modbus;
                    break;
                default:
                    settings.AutoSearchType = AutoSearchType.None;
                    break;
            }
        }

        #endregion        
    }
}
