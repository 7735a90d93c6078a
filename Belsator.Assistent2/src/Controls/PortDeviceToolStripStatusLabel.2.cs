/*
 * Shows one serial port device as a status label whose text is the port name and whose colours
 * follow the port's open or closed state. The constructor subscribes to the device's PortUpdated
 * event, the handler recolours the label on the UI thread, and Dispose removes that subscription.
 * PortDeviceStatusStrip creates one label per device, finds it again by Name and disposes it when
 * the device leaves its collection.
 */
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Windows.Forms;

namespace Belsator.Assistent2.Controls
{
    public class PortDeviceToolStripStatusLabel : ToolStripStatusLabel
    {
        #region private class

        #region private fields

        private readonly PortDeviceBase portDevice;

        private System.ComponentModel.IContainer components;

        #endregion private fields

        #endregion private class

        #region public class

        #region public constructors

        public PortDeviceToolStripStatusLabel(PortDeviceBase device)
        {
            InitializeComponent();

            portDevice = device;
            // Dispose removes this subscription; without that, the device would keep a disposed
            // label alive and keep calling it.
            portDevice.PortUpdated += PortDevice_PortUpdated;

            // The status strip uses this Name as the key in Items[device.SerialPort] to find and
            // dispose the label.
            Name = portDevice.SerialPort;
            Text = portDevice.SerialPort;

            // Any other type, such as Ascii_Ctrl, gets neither an image nor the extra right
            // padding.
            switch (portDevice.Type)
            {
                case PortUsingType.Ascii:
                case PortUsingType.Modbus_Basic:
                    Padding = new Padding(0, 0, 8, 0);
                    Image = Assistent2.Properties.Resources.Ascii_Icon;
                    break;

                case PortUsingType.Modbus:
                    Padding = new Padding(0, 0, 8, 0);
                    Image = Assistent2.Properties.Resources.Modbus_Icon;
                    break;
            }
        }

        #endregion public constructors

        #region private methods

        private void PortDevice_PortUpdated(object sender, ISerialPortState e)
        {
            // A label not yet on a strip, or already removed from one, has no parent, so the
            // update is dropped.
            ToolStrip parent = GetCurrentParent();
            if (parent == null)
            {
                return;
            }

            // PortUpdated may be raised off the UI thread, so the call is sent to the strip's
            // thread and re-enters this method there.
            if (parent.InvokeRequired)
            {
                parent.Invoke((MethodInvoker)delegate
                {
                    PortDevice_PortUpdated(sender, e);
                });
                return;
            }

            // port ist offen
            if (e.IsOpen)
            {
                BackColor = Belsator.Utilities.BelsatorColors.OkColor;
                ForeColor = Belsator.Utilities.BelsatorColors.FontForeColor;
            }
            // port ist geschlossen
            else
            {
                BackColor = Belsator.Utilities.BelsatorColors.ErrorColor;
                ForeColor = Belsator.Utilities.BelsatorColors.FontForeColor;
            }
        }

        /// <summary>
        /// Bereinigen
        /// </summary>
        /// <param name="disposing">"True", wenn verwaltete Ressourcen gelöscht werden sollen, andernfalls "False".</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                portDevice.PortUpdated -= PortDevice_PortUpdated;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            BackColor = System.Drawing.SystemColors.Control;
            Margin = new Padding(2);
            TextImageRelation = TextImageRelation.TextBeforeImage;
        }
        #endregion private methods

        #endregion public class
    }
}
