using Belsator.Device.Utilities;
using Belsator.Enums;
using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Belsator.Controls;
using Belsator.Assistent2.Properties;

namespace Belsator.Assistent2.Controls
{
    public class PortDeviceStatusStrip : StatusStrip
    {
        #region private class

        #region private fields

        public ToolStripButton Button;
        public ExtToolStripProgressBar ProgressBar;
        private readonly Settings settings;
        private readonly BindableToolStripStatusLabel tsslProfile;
        ObservableDictionary portDevices;

        private System.ComponentModel.IContainer components;

        #endregion private fields

        #endregion private class

        #region public class

        #region public constructors

        /// <summary>
        /// Erstellen der <code>PortDeviceStatusStrip</code>.
        /// </summary>
        public PortDeviceStatusStrip() : base()
        {
            InitializeComponent();

            // The button and the progress bar take indexes 0 and 1 and start hidden. Port labels
            // are inserted relative to these positions.
            Button = new ToolStripButton(Properties.Resources.close_medium) { Visible = false };
            Items.Add(Button);

            ProgressBar = new ExtToolStripProgressBar { Visible = false };
            Items.Add(ProgressBar);

            // Added last and springs to fill the remaining width. Ascii_Ctrl labels are inserted
            // just before it.
            tsslProfile = new BindableToolStripStatusLabel
            {
                Name = "tsslProfile",
                Spring = true,
                TextAlign = System.Drawing.ContentAlignment.MiddleRight,
            };
            Items.Add(tsslProfile);

            settings = Settings.Default;
            settings.LanguageChanged += Settings_LanguageChanged;

            // The label shows ActualProfile through PflName_Format, so it always carries the
            // ProfileString prefix.
            var profilebinding = new Binding("Text", settings, "ActualProfile", false, DataSourceUpdateMode.OnPropertyChanged);
            profilebinding.Format += PflName_Format;
            tsslProfile.DataBindings.Add(profilebinding);
        }

        #endregion public constructors

        #region public methods

        /// <summary>
        /// Binden der <code>PortDevices</code>.
        /// </summary>
        /// <param name="dictionary">Liste der <code>PortDevices</code>.</param>
        public void BindPortDevices(ObservableDictionary dictionary)
        {
            portDevices = dictionary;
            // Only later changes to the dictionary create labels. Devices already in it when this
            // is called get none.
            portDevices.CollectionChanged += PortDevices_CollectionChanged;
        }

        #endregion public methods

        #region private methods

        /// <summary>
        /// Konvertieren des Textes des Profils
        /// </summary>
        /// <param name="sender">Objekt, welches das Event ausgelöst hat.</param>
        /// <param name="e">EventArgs.</param>
        private void PflName_Format(object sender, ConvertEventArgs e)
        {
            // A null or empty profile name is shown as EmptyProfile after the prefix.
            if (string.IsNullOrEmpty(e.Value?.ToString()))
                e.Value = Properties.Resources.ProfileString + Properties.Resources.EmptyProfile;
            else
                e.Value = Properties.Resources.ProfileString + e.Value.ToString();
        }

        /// <summary>
        /// Eventhandler für das ändern der <code>PortDevices</code>-Auflistung.
        /// </summary>
        /// <param name="sender">Objekt, welches den Event ausgelöst hat.</param>
        /// <param name="e">NotifyCollectionChangedEventArgs.</param>
        private void PortDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are removed before new ones are added, so a replace on the same port swaps
            // the label. The first item whose Name matches the serial port is disposed, which takes
            // it off the strip and off its device.
            if (e.OldItems != null)
            {
                foreach (PortDeviceBase device in e.OldItems)
                {
                    Items[device.SerialPort]?.Dispose();
                }
            }

            if (e.NewItems != null)
            {
                foreach (PortDeviceBase device in e.NewItems)
                {
                    if (device.Type == PortUsingType.Ascii_Ctrl)
                    {
                        // Count - 1 is the profile label, so Ascii_Ctrl labels end up just before
                        // it. Each new one goes after the earlier ones.
                        Items.Insert(Items.Count - 1, new PortDeviceToolStripStatusLabel(device));
                    }
                    else
                    {
                        // Index 2 is directly after the button and the progress bar. The newest of
                        // these labels is always leftmost.
                        Items.Insert(2, new PortDeviceToolStripStatusLabel(device));
                    }
                }
            }
        }

        private void Settings_LanguageChanged(object sender, string e)
        {
            tsslProfile.Text = settings.ActualProfile;
        }

        /// <summary>
        /// Bereinigen
        /// </summary>
        /// <param name="disposing">"True", wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls "False".</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion private methods



        #endregion public class
    }
}
