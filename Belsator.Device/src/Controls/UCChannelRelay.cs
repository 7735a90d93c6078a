/*
 * Edits one relay channel: its temperature limits in two spin boxes bound to a shared
 * Limits<short> object, and three mode flags in checkboxes. The four buttons only raise
 * RelayConfGet, RelayConfSet, RelayGet and RelaySet. Handlers read values with GetConf and
 * GetLimits, then answer with SetConf or SetLimits on success and SetConfError or SetError on
 * failure. Limits and flags are marked separately, so either half can fail without marking the
 * other.
 */
using System;
using System.Windows.Forms;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Controls
{
    public partial class UCChannelRelay : UserControl
    {
        readonly Limits<short> limits;
        public UCChannelRelay()
        {
            InitializeComponent();
            limits = new Limits<short>(300, -200);
            // With OnValidation, an edit reaches limits only after its box validates, such as on
            // focus loss.
            nudRelayTempMin.DataBindings.Add("Value", limits, "Min", false, DataSourceUpdateMode.OnValidation);
            nudRelayTempMax.DataBindings.Add("Value", limits, "Max", false, DataSourceUpdateMode.OnValidation);
        }

        public event EventHandler RelayConfGet;
        public event EventHandler RelayConfSet;
        public event EventHandler RelayGet;
        public event EventHandler RelaySet;

        public System.Collections.BitArray GetConf()
        {
            // Bit order is 0 high, 1 low, 2 invert, matching SetConf; a checkbox left
            // indeterminate by SetConfError reads as checked here.
            return new System.Collections.BitArray(new[] { cbRelayHigh.Checked, cbRelayLow.Checked, cbRelayInvert.Checked });
        }

        public Limits<short> GetLimits()
        {
            return limits;
        }

        public string GetString()
        {
            // With Min -20 and Max 80 this gives "-20 - 80".
            return $"{limits.Min} - {limits.Max}";
        }

        public void SetConf(System.Collections.BitArray rlyCnf)
        {
            // Needs at least three bits; a shorter array makes the indexer throw once it reaches
            // the missing bit, leaving later boxes unchanged. The background returns to the normal
            // color, not the OK color used for limits.
            cbRelayHigh.Checked = rlyCnf[0];
            cbRelayHigh.BackColor = BelsatorColors.BackColor;
            cbRelayLow.Checked = rlyCnf[1];
            cbRelayLow.BackColor = BelsatorColors.BackColor;
            cbRelayInvert.Checked = rlyCnf[2];
            cbRelayInvert.BackColor = BelsatorColors.BackColor;
        }

        public void SetConfError()
        {
            cbRelayHigh.CheckState = CheckState.Indeterminate;
            cbRelayLow.CheckState = CheckState.Indeterminate;
            cbRelayInvert.CheckState = CheckState.Indeterminate;
            cbRelayHigh.BackColor = BelsatorColors.ErrorColor;
            cbRelayLow.BackColor = BelsatorColors.ErrorColor;
            cbRelayInvert.BackColor = BelsatorColors.ErrorColor;
        }

        public void SetError()
        {
            nudRelayTempMin.BackColor = BelsatorColors.ErrorColor;
            nudRelayTempMax.BackColor = BelsatorColors.ErrorColor;
        }

        public void SetLimits(ILimits<short> newLimits)
        {
            limits.Min = newLimits.Min;
            nudRelayTempMin.BackColor = BelsatorColors.OkColor;
            limits.Max = newLimits.Max;
            nudRelayTempMax.BackColor = BelsatorColors.OkColor;
        }

        protected virtual void OnRelayConfGet(EventArgs e) => RelayConfGet?.Invoke(this, e);
        protected virtual void OnRelayConfSet(EventArgs e) => RelayConfSet?.Invoke(this, e);
        protected virtual void OnRelayGet(EventArgs e) => RelayGet?.Invoke(this, e);
        protected virtual void OnRelaySet(EventArgs e) => RelaySet?.Invoke(this, e);
        private void BtnRelayConfGet_Click(object sender, EventArgs e) => OnRelayConfGet(e);
        private void BtnRelayConfSet_Click(object sender, EventArgs e) => OnRelayConfSet(e);
        private void BtnRelayGet_Click(object sender, EventArgs e) => OnRelayGet(e);
        private void BtnRelaySet_Click(object sender, EventArgs e) => OnRelaySet(e);
    }
}
