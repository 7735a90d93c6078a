/*
 * Checks three custom WinForms controls on their own. A CheckGroupBox must enable or disable its
 * child controls with its Checked state. A ReactNumericUpDown must clamp values to its range
 * except for its error value, and raise ValueChanged only for button steps, not for assignments
 * from code. A port status label must take the error color when its device reports a closed port.
 */
using Belsator.Assistent2.Controls;
using Belsator.Controls;
using Belsator.Device.Utilities;
using Belsator.Utilities;
using System.Windows.Forms;
using Xunit;

namespace Belsator.Tests.Views
{
    /// <summary>
    /// Sharing the WinForms collection with DialogTests makes xUnit run these tests one after
    /// another, not in parallel.
    /// </summary>
    [Collection("WinForms")]
    public class ControlTests
    {
        [Fact]
        public void CheckGroupBox_EnablesContentOnlyWhenChecked()
        {
            using var group = new CheckGroupBox { Checked = false };
            var box = new TextBox();
            // The box joins a group that is already unchecked, so the first assert checks that a
            // new child starts disabled before any Checked change.
            group.Controls.Add(box);
            Assert.False(box.Enabled);

            group.Checked = true;
            Assert.True(box.Enabled);

            group.Checked = false;
            Assert.False(box.Enabled);
        }

        /// <summary>
        /// ErrorValue (9999 in the forms) stands outside the range; other values are held in it.
        /// </summary>
        [Theory]
        [InlineData(3, 3)]
        [InlineData(20, 8)]
        [InlineData(9999, 9999)]
        public void ReactNumericUpDown_KeepsErrorValue_LimitsOthers(int set, int expected)
        {
            using var nud = new ReactNumericUpDown { Minimum = 1, Maximum = 8, ErrorValue = 9999 };

            nud.Value = set;

            Assert.Equal(expected, nud.Value);
        }

        [Fact]
        public void ReactNumericUpDown_RaisesValueChangedOnlyForTheUser()
        {
            using var nud = new ReactNumericUpDown { Minimum = 1, Maximum = 8 };
            var changed = 0;
            nud.ValueChanged += (s, e) => changed++;

            // Setting Value from code must not count as a change; only UpButton, a user step from
            // 4 to 5, raises the event once.
            nud.Value = 4;
            Assert.Equal(0, changed);

            nud.UpButton();
            Assert.Equal(5, nud.Value);
            Assert.Equal(1, changed);
        }

        /// <summary>
        /// A status-strip port label that is on no strip (not yet added, or taken off) takes its
        /// device's port state.
        /// </summary>
        [Fact]
        public void PortLabel_OffTheStrip_TakesThePortState()
        {
            var device = new PortDeviceBase("COM9");
            using var label = new PortDeviceToolStripStatusLabel(device);

            // The update is raised directly with a closed port state while the label sits on no
            // strip.
            device.OnPortUpdated(device, new SerialPortState { IsOpen = false });

            Assert.Equal(BelsatorColors.ErrorColor, label.BackColor);
        }
    }
}
