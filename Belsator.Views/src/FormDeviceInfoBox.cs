/*
 * Fills a fixed-layout dialog from one device description and shows it modally. The constructor
 * writes the model line, window title and device picture, then switches each option tile on or off
 * from the hardware configuration, passing through EnablePanel. Serial and Ethernet tiles also
 * take a protocol-specific title and image. DeviceInfoBox wraps creation, display and disposal in
 * a single call.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Views.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belsator.Utilities;


namespace Belsator.Views
{
    internal partial class FormDeviceInfoBox : Form
    {
        /// <summary>
        /// Device types without an entry here fall back to the question image in GetDeviceImage.
        /// </summary>
        private static readonly Dictionary<DeviceType, Bitmap> DeviceImages = new Dictionary<DeviceType, Bitmap>
        {
            {FoTEM_A.FootprintType, Resources.ftoem_colored },
            {FoTEM_S.FootprintType,Resources.ftms_colored },
            {FoTEM_B.FootprintType,Resources.ftoemplus_colored },
            {FotT2.FootprintType, Resources.ftt2_colored },
            {FotMini2.FootprintType, Resources.ftmini2_colored }
        };

        public FormDeviceInfoBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Chains to the parameterless constructor so the designer controls exist before any are
        /// set. A null hardware throws before any control changes.
        /// </summary>
        public FormDeviceInfoBox(string serial, string model, int ch, DeviceType type, IHardwareConfiguration hardware) : this()
        {
            if (hardware is null)
                throw new ArgumentNullException(nameof(hardware));

            // info
            mainInstruction.Text = $"{model} {ch}-Channel";
            Text = "Device: " + serial;
            // StretchImage makes any bitmap fill the 64 by 64 box set in the designer.
            msgIcon.Image = GetDeviceImage(type);
            msgIcon.SizeMode = PictureBoxSizeMode.StretchImage;

            // The CCD tile is always enabled. Its designer title "CCD" is replaced only when
            // CCDName is not null.
            EnablePanel(plCCD, true, hardware.CCDName);
            EnablePanel(plAnalog, hardware.Analog != AnalogType.None);
            EnablePanel(plRelay, hardware.Relay != RelayType.None);
            EnablePanel(plLogging, hardware.Logging);
            EnablePanel(plRS232, hardware.RS232);
            // Only the two listed values enable the tile. Any other value disables it and keeps
            // its designer title and image.
            switch (hardware.RS485)
            {
                case ComType.RS232:
                    EnablePanel(plRS485, true, "ASCII RS485", Resources.dsub9wA_small);
                    break;
                case ComType.ModbusRTU:
                    EnablePanel(plRS485, true, "ModbusRTU", Resources.dsub9wM_small);
                    break;
                default:
                    EnablePanel(plRS485, false);
                    break;
            }
            EnablePanel(plUSB, hardware.USB);
            switch (hardware.Ethernet)
            {
                case ComType.RS232:
                    EnablePanel(plEthernet, true, "ASCII Ethernet", Resources.ethernetwA_small);
                    break;
                case ComType.ModbusTCP:
                    EnablePanel(plEthernet, true, "ModbusTCP", Resources.ethernetwM_small);
                    break;
                default:
                    EnablePanel(plEthernet, false);
                    break;
            }
            EnablePanel(plRefSensor, hardware.RefSensor);
            EnablePanel(plLED, hardware.LED);
            EnablePanel(plDisplay, hardware.Display);
        }

        private static Bitmap GetDeviceImage(DeviceType type)
        {
            if (!DeviceImages.TryGetValue(type, out Bitmap img))
            {
                return Resources.question;
            }
            return img;
        }

        /// <summary>
        /// A null title or image leaves the designer value in place. Enabled is set after any title
        /// or image change.
        /// </summary>
        private void EnablePanel(Controls.UCPictureLabel panel, bool enabled, string titel = null, Image image = null)
        {
            if (titel != null) panel.Titel = titel;
            if (image != null) panel.Image = image;
            panel.Enabled = enabled;
        }

        private void TableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {
            // Draws only a 1-pixel top line in CompanyColor, because the left, right and bottom
            // widths are 0.
            ControlPaint.DrawBorder(e.Graphics, tableLayoutPanel1.ClientRectangle, Color.White, 0, ButtonBorderStyle.Solid, BelsatorColors.CompanyColor, 1, ButtonBorderStyle.Solid, Color.White, 0, ButtonBorderStyle.Solid, Color.White, 0, ButtonBorderStyle.Solid);
        }
    }

    public static class DeviceInfoBox
    {
        /// <summary>
        /// The using declaration disposes the form once ShowDialog returns its result.
        /// </summary>
        public static DialogResult ShowDeviceInfo(string text, string model, int ch, DeviceType type, IHardwareConfiguration hardware)
        {
            using FormDeviceInfoBox dlg = new FormDeviceInfoBox(text, model, ch, type, hardware);
            return dlg.ShowDialog();
        }
    }
}
