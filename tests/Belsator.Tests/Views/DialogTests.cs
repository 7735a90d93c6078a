/*
 * Tests five modal dialogs end to end through their static Show methods. RunModal starts a timer
 * before the blocking Show call. The timer fires inside the modal message loop on the same UI
 * thread and finds the topmost visible modal form. It hands that form to a driver, which fills
 * named controls looked up with Find and clicks the confirm button. A failure in the driver is
 * rethrown once Show returns, and each test then checks the returned DialogResult and Value.
 */
using Belsator.Enums;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Belsator.Tests.Views
{
    /// <summary>
    /// Runs the dialogs modally under Xvfb: a timer on the same thread finds the open dialog,
    /// sets its controls as a user would and closes it with a button.
    /// </summary>
    [Collection("WinForms")]
    public class DialogTests
    {
        /// <summary>
        /// The timer must start before show() because show() blocks in the modal loop; Tick runs
        /// inside that loop, so the driver touches controls on the UI thread.
        /// </summary>
        internal static T RunModal<T>(Func<T> show, Action<Form> drive)
        {
            Exception error = null;
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // LastOrDefault takes the most recently opened modal form; until the dialog is
                // visible the tick finds nothing and waits for the next 50 ms tick.
                var form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (form == null)
                    return;

                // Stopping first keeps later ticks from driving the same form again while the
                // driver runs or after the form closes.
                timer.Stop();
                // A failing driver's exception is stored and the form closed, so show() returns
                // instead of blocking forever; the error is then rethrown on the test's own call.
                try { drive(form); }
                catch (Exception ex) { error = ex; form.Close(); }
            };
            timer.Start();

            try
            {
                var result = show();
                if (error != null)
                    throw error;
                return result;
            }
            finally
            {
                // Disposing in finally stops the timer even when show() or the rethrow throws, so
                // it cannot fire during a later test.
                timer.Dispose();
            }
        }

        internal static TControl Find<TControl>(Form form, string name) where TControl : Control
        {
            // The search is recursive, and Single throws unless exactly one control with that name
            // exists anywhere in the form's tree.
            return (TControl)form.Controls.Find(name, true).Single();
        }

        private static void Ok(Form form) => Find<Button>(form, "btnOk").PerformClick();

        [Fact]
        public void DateTimeDialog_ReturnsEnteredDate()
        {
            // The start date differs from the entered one, so the assert shows that the picker's
            // value, not the initial value, comes back.
            var entered = new DateTime(2024, 5, 17, 13, 45, 10);

            var result = RunModal(() => DateTimeDialog.Show("Zeit", new DateTime(2020, 1, 1)), f =>
            {
                Find<DateTimePicker>(f, "dtpValue").Value = entered;
                Ok(f);
            });

            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.Equal(entered, result.Value);
        }

        [Fact]
        public void AnalogDialog_ReturnsChosenIndex()
        {
            var result = RunModal(() => AnalogDialog.Show("Analog", 0), f =>
            {
                Find<ComboBox>(f, "cbAnalogType").SelectedIndex = 1;
                Ok(f);
            });

            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.Equal(1, result.Value);
        }

        [Fact]
        public void LogConfigDialog_ReturnsModeAndInterval()
        {
            var result = RunModal(() => LogConfigDialog.Show("Log", new LogConfig((ushort)DeviceLogMode.None, 0)), f =>
            {
                // The mode is chosen by value rather than by index, and the returned LogConfig is
                // checked for both Modus and the interval of 30.
                Find<ComboBox>(f, "cbLogMode").SelectedValue = DeviceLogMode.Timed;
                Find<NumericUpDown>(f, "nudInterval").Value = 30;
                Ok(f);
            });

            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.Equal(DeviceLogMode.Timed, result.Value.Modus);
            Assert.Equal(30, result.Value.Interval);
        }

        [Fact]
        public void BitArrayDialog_ReturnsSwitchedChannels_AndNeedsOneWhenAsked()
        {
            var result = RunModal(() => BitArrayDialog.Show("Kanäle", 4, new BitArray(4, true), true), f =>
            {
                var row = Find<Belsator.Device.Controls.ChannelLedRow>(f, "clrChannels");
                // With every channel off, clicking OK must not close the dialog, which the test
                // expects because the last Show argument is true.
                row.SetChannelEnabled(new BitArray(4, false));
                Ok(f);
                // No channel on: the dialog stays open.
                Assert.True(f.Visible);

                // This second selection, channels at indices 1 and 3, is the one the returned
                // BitArray must hold.
                row.SetChannelEnabled(new BitArray(new[] { false, true, false, true }));
                Ok(f);
            });

            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.Equal(new[] { false, true, false, true }, result.Value.Cast<bool>().ToArray());
        }

        [Fact]
        public void MessageCheckBox_ReturnsButtonAndCheckBox()
        {
            var result = RunModal(() => MessageCheckBox.ShowQuestion("Beenden?", "Frage", "Nicht mehr fragen",
                MessageBoxButtons.OKCancel, MessageCheckBoxIcon.Question), f =>
            {
                Find<CheckBox>(f, "cbCheck").Checked = true;
                // This dialog's button is named btnOK, not the btnOk that the Ok helper looks for,
                // so it is clicked directly.
                Find<Button>(f, "btnOK").PerformClick();
            });

            Assert.Equal(DialogResult.OK, result.DialogResult);
            Assert.True(result.Value);
        }
    }
}
