/*
 * A saved profile: its name and one DeviceProfile per module. FormMain writes it with
 * XmlSerializer into SysPath; XmlFileReader reads it back after checking it against the schema in
 * Resources.Profile.
 */
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Assistent2
{
    public class Profile
    {
        /// <summary>
        /// For XmlSerializer.
        /// </summary>
        public Profile()
        {
        }

        public Profile(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public List<DeviceProfile> Devices { get; set; } = new List<DeviceProfile>();

        public void Add(DeviceProfile deviceProfile)
        {
            Devices.Add(deviceProfile);
        }

        /// <summary>
        /// Sucht die Einstellungen des Moduls mit dieser Seriennummer.
        /// </summary>
        public bool TryGetDeviceProfile(string serialNumber, out DeviceProfile deviceProfile)
        {
            deviceProfile = Devices.FirstOrDefault(x => x.SerialNumber == serialNumber);
            return deviceProfile != null;
        }
    }
}
