/*
 * The saved state of one module in a Profile: its serial number, whether its panel is shown, and
 * its channel names in channel order.
 */
using Belsator.Interfaces;
using System.Collections.Generic;

namespace Belsator.Assistent2
{
    public class DeviceProfile : IDeviceProfile
    {
        /// <summary>
        /// For XmlSerializer.
        /// </summary>
        public DeviceProfile()
        {
        }

        public DeviceProfile(string serialNumber, bool visible)
        {
            SerialNumber = serialNumber;
            Visible = visible;
        }

        public string SerialNumber { get; set; }

        public bool Visible { get; set; }

        public List<string> Channel { get; set; } = new List<string>();

        public void AddRange(List<string> channelNames)
        {
            Channel.AddRange(channelNames);
        }
    }
}
