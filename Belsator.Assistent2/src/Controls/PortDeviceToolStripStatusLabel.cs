/*
 * A status-bar label for one serial port device that turns to the OK color while its port is open
 * and to the error color otherwise. The port name is both its text and its Name, which the owning
 * strip uses to find and remove it.
 */
using Belsator.Assistent2.Properties;
using System;
using Belsator.Device.Utilities;
using System.Windows.Forms;
using Belsator.Utilities;
using Belsator.Enums;

namespace Belsator.Assistent2.Controls
{
    public partial class PortDeviceToolStripStatusLabel : ToolStripStatusLabel
    {
        private readonly PortDeviceBase portDevice;

        public PortDeviceToolStripStatusLabel(PortDeviceBase device) : base()
        {
            InitializeComponent();
            portDevice = device;
            portDevice.PortUpdated += PortDevice_PortUpdated;
            Disposed += (s, args) => portDevice.PortUpdated -= PortDevice_PortUpdated;

            // The Name must equal SerialPort because PortDeviceStatusStrip removes labels by this
            // key.
            Name = portDevice.SerialPort;
            Text = portDevice.SerialPort;

            // Petronic types get the ASCII icon and Sensor gets the Modbus icon; any other type
            // shows text only, with no icon and no extra padding.
            switch (portDevice.Type)
            {
                case PortUsingType.Petronic:
                case PortUsingType.PetronicLegacy:
                    Padding = new Padding(0, 0, 9, 0);
                    Image = Resources.Ascii_Icon;
                    break;
                case PortUsingType.Sensor:
                    Padding = new Padding(0, 0, 9, 0);
                    Image = Resources.Modbus_Icon;
                    break;
                default:
                    break;
            }
        }

        private void PortDevice_PortUpdated(object sender, Interfaces.ISerialPortState e)
        {
            // PortUpdated may be raised on another thread, so the handler re-invokes itself on the
            // parent strip's UI thread and applies the colors there.
            ToolStrip parent = GetCurrentParent();
            if (parent != null && parent.InvokeRequired)
            {
                parent.Invoke((MethodInvoker)(() => PortDevice_PortUpdated(sender, e)));
            }
            else if (e.IsOpen)
            {
                BackColor = BelsatorColors.OkColor;
                ForeColor = BelsatorColors.FontForeColor;
            }
            else
            {
                BackColor = BelsatorColors.ErrorColor;
                ForeColor = BelsatorColors.FontForeColor;
            }
        }
    }
}
