/*
 * Hand-written part of the application settings: the events and profile methods the windows call,
 * and the interfaces under which the settings are handed to the lower layers. Empty folder
 * settings (the defaults) point at folders the user may write to; the profile list is the set of
 * profile files in SysPath and stays one collection, so the profile menu bound to it follows
 * every change.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections.ObjectModel;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Belsator.Assistent2.Properties
{
    internal sealed partial class Settings : ILogSettings, IComSettings, ILanguageSettings, IExportSettings
    {
        private ObservableCollection<string> profiles;

        public Settings()
        {
            SettingsLoaded += Settings_SettingsLoaded;
        }

        #region Events

        /// <summary>
        /// Sprache wurde im Optionen-Dialog geändert (Wert: "de" oder "en").
        /// </summary>
        public event EventHandler<string> LanguageChanged;

        /// <summary>
        /// Das aktuelle Profil wurde gelöscht (Wert: Profilname).
        /// </summary>
        public event EventHandler<string> ProfileUnload;

        #endregion Events

        #region Properties

        /// <summary>
        /// Log files of log jobs go where the data view looks for them.
        /// </summary>
        public string DataPath => CustomDataPath;

        /// <summary>
        /// Names of the profile files in SysPath, read once.
        /// </summary>
        public ObservableCollection<string> Profiles
        {
            get
            {
                if (profiles == null)
                {
                    profiles = new ObservableCollection<string>(Directory.GetFiles(SysPath, "*" + LoggingFileType.Profile.Description())
                                                                         .Select(Path.GetFileNameWithoutExtension));
                }
                return profiles;
            }
        }

        /// <summary>
        /// True while a value differs from the stored one.
        /// </summary>
        public bool SomethingToSave => PropertyValues.Cast<SettingsPropertyValue>().Any(x => x.IsDirty);

        #endregion Properties

        #region Methods

        /// <summary>
        /// Neues (oder überschriebenes) Profil in die Liste aufnehmen und als aktuelles speichern.
        /// </summary>
        public void AddAndSetProfile(string name)
        {
            if (!Profiles.Contains(name))
            {
                Profiles.Add(name);
            }
            SetProfile(name);
        }

        public void OnLanguageChanged(EventArgs<string> e)
        {
            LanguageChanged?.Invoke(this, e.Value);
        }

        /// <summary>
        /// Profil löschen (Datei und Listeneintrag); war es das aktuelle, wird es entladen.
        /// </summary>
        public void RemoveProfile(string name)
        {
            File.Delete(Path.Combine(SysPath, name + LoggingFileType.Profile.Description()));
            Profiles.Remove(name);

            if (name == ActualProfile)
            {
                SetProfile(string.Empty);
                ProfileUnload?.Invoke(this, name);
            }
        }

        /// <summary>
        /// Mono stores a value still taken from its default as an empty text, which reads back as
        /// "" or '\0'; so every loaded value is handed over as set before it is stored.
        /// </summary>
        public override void Save()
        {
            foreach (SettingsPropertyValue value in PropertyValues)
            {
                value.PropertyValue = value.PropertyValue;
            }
            base.Save();
        }

        public void SetAskBeforeClosure(bool value)
        {
            AskBeforeClose = value;
            Save();
        }

        /// <summary>
        /// Aktuelles Profil merken, damit es beim nächsten Start geladen werden kann.
        /// </summary>
        public void SetProfile(string name)
        {
            ActualProfile = name;
            Save();
        }

        private void Settings_SettingsLoaded(object sender, SettingsLoadedEventArgs e)
        {
            string appData = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Belsator", "Assistent2");

            if (string.IsNullOrEmpty(AppLogPath))
                AppLogPath = Path.Combine(appData, "Log");
            if (string.IsNullOrEmpty(SysPath))
                SysPath = Path.Combine(appData, "System");
            if (string.IsNullOrEmpty(CustomDataPath))
                CustomDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Belsator");

            Directory.CreateDirectory(AppLogPath);
            Directory.CreateDirectory(SysPath);
            Directory.CreateDirectory(CustomDataPath);
        }

        #endregion Methods
    }
}
