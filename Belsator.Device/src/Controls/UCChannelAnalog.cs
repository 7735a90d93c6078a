/*
 * Edits one channel's analog temperature limits through two spin boxes bound to a shared
 * Limits<short> object. The Get and Set buttons only raise AnalogGet and AnalogSet. Handlers
 * exchange values through GetLimits and report back with SetLimits, which marks both boxes OK, or
 * SetError, which marks them failed.
 */
using System;
using System.Windows.Forms;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Controls
{
    public partial class UCChannelAnalog : UserControl
    {
        readonly Limits<short> limits;
        public UCChannelAnalog()
        {
            InitializeComponent();
            limits = new Limits<short>(300, -200);
            // An edit reaches limits only when its box is validated, such as on losing focus, so
            // read the limits after validation.
            nudAnalogTempMin.DataBindings.Add("Value", limits, "Min", false, DataSourceUpdateMode.OnValidation);
            nudAnalogTempMax.DataBindings.Add("Value", limits, "Max", false, DataSourceUpdateMode.OnValidation);
        }

        public event EventHandler AnalogGet;
        public event EventHandler AnalogSet;

        /// <summary>
        /// Returns the bound instance itself, so changes a caller makes to it act on the binding
        /// source.
        /// </summary>
        public Limits<short> GetLimits()
        {
            return limits;
        }

        public string GetString()
        {
            return $"{limits.Min} - {limits.Max}";
        }

        public void SetError()
        {
            nudAnalogTempMin.BackColor = BelsatorColors.ErrorColor;
            nudAnalogTempMax.BackColor = BelsatorColors.ErrorColor;
        }

        public void SetLimits(ILimits<short> newLimits)
        {
            limits.Min = newLimits.Min;
            nudAnalogTempMin.BackColor = BelsatorColors.OkColor;
            limits.Max = newLimits.Max;
            nudAnalogTempMax.BackColor = BelsatorColors.OkColor;
        }

        protected virtual void OnAnalogGet(EventArgs e) => AnalogGet?.Invoke(this, e);
        protected virtual void OnAnalogSet(EventArgs e) => AnalogSet?.Invoke(this, e);
        private void BtnAnalgGet_Click(object sender, EventArgs e) => OnAnalogGet(e);
        private void BtnAnalgSet_Click(object sender, EventArgs e) => OnAnalogSet(e);
    }
}
