/*
 * Shows one channel of a module as a small panel with a temperature label, a channel-number label
 * and an editable series-name box. The constructor hooks the channel's NameSet event and the
 * shared settings' LanguageChanged event, and the Disposed handler unhooks both. On Load, the
 * label text and the panel's Enabled state are bound to the channel through AsyncBinding, and
 * TempBinding_Format turns the raw Temperatur value into display text. A name edit is checked
 * against NamesDictionary in Validating before it is handed to the channel.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Properties;
using Belsator.Utilities;

namespace Belsator.Assistent2.Devices
{
    [ExcludeFromCodeCoverage]
    public partial class UCChannelclass : UserControl
    {

        #region Fields

        /// <summary>
        /// The associated channel to this panel
        /// </summary>
        private readonly AssistentChannel channel;
        private readonly Settings settings;

        /// <summary>
        /// Culture used to format temperatures; it is rebuilt from Settings.Default.CultureInfo
        /// whenever the language changes.
        /// </summary>
        private CultureInfo currentCulture;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="UCChannelclass"/> class.
        /// </summary>
        /// <param name="channel">The channel.</param>
        public UCChannelclass(AssistentChannel channel)
        {
            this.channel = channel;
            this.channel.NameSet += this.Channel_NameSet;

            InitializeComponent();

            this.settings = Settings.Default;
            this.settings.LanguageChanged += this.Settings_LanguageChanged;
            // Unsubscribing on dispose stops the channel and the shared settings object from
            // calling into a disposed control.
            this.Disposed += this.UCChannelclass_Disposed;
            this.currentCulture = new CultureInfo(Settings.Default.CultureInfo);

            this.lblChannelNb.Text = Resources.Kanal + channel.Number.ToString();
            this.txtSeriesName.SetText(channel.Name);
        }

        #endregion Constructors

        #region Event Handlers

        private void UCChannelclass_Disposed(object sender, EventArgs e)
        {
            this.channel.NameSet -= this.Channel_NameSet;
            this.settings.LanguageChanged -= this.Settings_LanguageChanged;
        }

        /// <summary>
        /// Refreshes culture-dependent texts. The temperature text is recomputed only for an active
        /// channel, and a label still showing a text that starts with "---" gets
        /// Resources.EmptyString instead of a number.
        /// </summary>
        private void Settings_LanguageChanged(object sender, string e)
        {
            this.currentCulture = new CultureInfo(Settings.Default.CultureInfo);
            this.lblChannelNb.Text = Resources.Kanal + channel.Number.ToString();

            if (this.channel.Active == true)
            {
                if (this.lblTemperature.Text.StartsWith("---"))
                {
                    this.lblTemperature.Text = Resources.EmptyString;
                }
                else
                {
                    // Uses the same formatting as TempBinding_Format, so Temperatur 235 gives
                    // "23.5°C" under an English culture and "23,5°C" under a German one.
                    this.lblTemperature.Text = string.Format(this.currentCulture, "{0:F1}°C", this.channel.Temperatur / 10.0);
                }
            }
        }

        #endregion Event Handlers

        #region Methods

        private void Channel_NameSet(object sender, string e)
        {
            this.txtSeriesName.SetText(e);
        }

        /// <summary>
        /// Converts the bound Temperatur value for display. An inactive channel shows "OFF". A null
        /// value, or one that does not parse as a short, shows Resources.EmptyString. Otherwise the
        /// value is divided by 10 and shown with one decimal, so -52 becomes "-5.2°C".
        /// </summary>
        private void TempBinding_Format(object sender, ConvertEventArgs e)
        {
            if (this.channel.Active == true)
            {
                if (e.Value != null)
                {
                    if (short.TryParse(e.Value.ToString(), out short result))
                    {
                        e.Value = string.Format(this.currentCulture, "{0:F1}°C", result / 10.0);
                    }
                    else
                    {
                        e.Value = Resources.EmptyString;
                    }
                }
                else
                {
                    e.Value = Resources.EmptyString;
                }
            }
            else
            {
                e.Value = "OFF";
            }
        }

        /// <summary>
        /// Runs when the name box is validated. An unchanged name does nothing, and a name that
        /// NamesDictionary already holds leads to Deny on the box. Any other name is passed to the
        /// channel through ChangeName, after which Confirm is called.
        /// </summary>
        private void TxtSeriesName_Validating(object sender, CancelEventArgs e)
        {
            string newname = (sender as TextBox).Text;
            if (newname == this.channel.Name) return;

            if (NamesDictionary.NameExist(newname))
                this.txtSeriesName.Deny();
            else
            {
                this.channel.ChangeName(newname);
                this.txtSeriesName.Confirm();
            }
        }

        private void UCChannelclass_Load(object sender, EventArgs e)
        {
            // The label text follows the channel's Temperatur through TempBinding_Format, and the
            // whole panel's Enabled follows Active.
            Binding tbind = AsyncBinding.GetBinding(this.lblTemperature, "Text", this.channel, "Temperatur");
            tbind.Format += this.TempBinding_Format;
            this.lblTemperature.DataBindings.Add(tbind);

            Binding ebind = AsyncBinding.GetBinding(this, "Enabled", this.channel, "Active");
            this.DataBindings.Add(ebind);
        }

        #endregion Methods
    }
}
