/*
 * A status strip that holds a hidden close button, a hidden progress bar, a label bound to the
 * active profile, and one label per port device. After BindPortDevices, collection changes add or
 * remove port labels. Devices with a type go at index 2, and devices without a type go before the
 * last item.
 */
using Belsator.Assistent2.Properties;
using Belsator.Controls;
using Belsator.Device.Utilities;
using Belsator.Enums;
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public partial class PortDeviceStatusStrip : StatusStrip
    {
        private readonly Settings settings = null;
        private readonly BindableToolStripStatusLabel tsslProfile = null;
        private ObservableDictionary portDevices = null;

        public ToolStripButton Button { get; }
        public ExtToolStripProgressBar ProgressBar { get; }

        public PortDeviceStatusStrip()
        {
            // Items are added in a fixed order: Button at 0, ProgressBar at 1 and the profile
            // label at 2. The inserts in PortDevices_CollectionChanged rely on this order.
            InitializeComponent();

            Button = new ToolStripButton(Resources.close_medium)
            {
                Visible = false
            };
            Items.Add(Button);

            ProgressBar = new ExtToolStripProgressBar()
            {
                Visible = false
            };
            Items.Add(ProgressBar);

            tsslProfile = new BindableToolStripStatusLabel()
            {
                Name = "tsslProfile",
                Spring = true,
                TextAlign = ContentAlignment.MiddleRight,
            };

            Items.Add(tsslProfile);

            settings = Settings.Default;
            settings.LanguageChanged += Settings_LanguageChanged;
            // Binds Text to settings.ActualProfile and updates it when the setting changes.
            // PflName_Format adds the profile prefix to each bound value.
            var binding = new Binding("Text", (settings), "ActualProfile", false, DataSourceUpdateMode.Never);
            binding.Format += PflName_Format;
            tsslProfile.DataBindings.Add(binding);
            // Mono's Binding follows only <Name>Changed events, not PropertyChanged, so the label is
            // re-read on each change of the settings.
            settings.PropertyChanged += (sender, e) => binding.ReadValue();
        }

        public void BindPortDevices(ObservableDictionary dictionary)
        {
            portDevices = dictionary;
            portDevices.CollectionChanged += PortDevices_CollectionChanged;
        }

        private void PflName_Format(object sender, ConvertEventArgs e)
        {
            // A null or empty profile name shows the EmptyProfile resource after the prefix.
            if (string.IsNullOrEmpty(e.Value?.ToString()))
                e.Value = (Resources.ProfileString + Resources.EmptyProfile);
            else
                e.Value = (Resources.ProfileString + e.Value?.ToString());
        }

        private void PortDevices_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Old items are removed by SerialPort, which matches each label's Name. A replace
            // therefore removes the old label before the new one is inserted. Disposing the label
            // takes it off the strip and off its device.
            if (e.OldItems != null)
            {
                foreach (PortDeviceBase item in e.OldItems)
                {
                    Items[item.SerialPort]?.Dispose();
                }
            }

            if (e.NewItems != null)
            {
                foreach (PortDeviceBase item in e.NewItems)
                {
                    if (item.Type == PortUsingType.None)
                        Items.Insert(Items.Count - 1, new PortDeviceToolStripStatusLabel(item));
                    else
                        Items.Insert(2, new PortDeviceToolStripStatusLabel(item));
                }
            }
        }

        private void Settings_LanguageChanged(object sender, string e)
        {
            // On a language change, the label is read again through its binding, so the prefix
            // comes in the new language (the bare ActualProfile dropped it, and an empty one
            // emptied the label).
            tsslProfile.DataBindings[0].ReadValue();
        }
    }
}
