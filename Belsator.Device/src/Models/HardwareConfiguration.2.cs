using System.Collections;
using System.Linq;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Models;

/// <summary>
/// Model class representing the hardware configuration of the device
/// </summary>
public class HardwareConfiguration : IHardwareConfiguration
{
    private BitArray bitArray;

    /// <summary>
    /// Initializes a new instance of the <see cref="HardwareConfiguration"/> class.
    /// </summary>
    public HardwareConfiguration()
    {
        // Starts with all 16 bits cleared and the 256 pixel line as the default.
        this.bitArray = new BitArray(16, false);
        this.Modbus = false;
        this.Analog = AnalogType.NoAnalog;
        this.Relay = RelayType.NoRelay;
        this.Logging = false;
        this.CCD = CcdType.Pixel256;
    }

    /// <summary>
    /// Gets the hardware version for analogue out that the device has.
    /// </summary>
    public AnalogType Analog { get; private set; }

    /// <summary>
    /// Gets the pixel size of the CCD line that the device uses.
    /// </summary>
    public CcdType CCD { get; private set; }

    /// <summary>
    /// Gets the descriptive name of the CCD-Line type.
    /// </summary>
    public string CCDName => this.CCD.Description();

    /// <summary>
    /// Gets the pixel count of the connected CCD-Line.
    /// </summary>
    public int CCDPixel => (int)this.CCD;

    /// <summary>
    /// Gets the configuration in the form of a string of length 16 containing 0's and 1's.
    /// </summary>
    public string Config => this.bitArray.ToBitString();

    /// <summary>
    /// Gets a value indicating whether logging is present
    /// </summary>
    public bool Logging { get; private set; }

    /// <summary>
    /// Gets the set edge position maximum versus pixel count.
    /// </summary>
    public ushort MaxEdge => (ushort)(this.CCDPixel * 100 > ushort.MaxValue ? ushort.MaxValue : this.CCDPixel * 100);

    /// <summary>
    /// Gets a value indicating whether the device uses Modbus to communicate.
    /// </summary>
    public bool Modbus { get; private set; }

    /// <summary>
    /// Gets the hardware version for relays that the device has.
    /// </summary>
    public RelayType Relay { get; private set; }

    /// <summary>
    /// Adds an indication to the configuration that the device has analogue out, really important for versions prior to 3.1.203
    /// </summary>
    public void ActivateAnalog()
    {
        // Bits 8 to 10 follow the older bit layout, where they stand for analogue out, relays and
        // logging.
        this.bitArray.Set(8, true);
        this.Analog = AnalogType.AnalogTempOrWidth;
    }  

    /// <summary>
    /// Adds an indication to the configuration that the device has relays, really important for versions prior to 3.1.203
    /// </summary>
    public void ActivateRelay()
    {
        this.bitArray.Set(9, true);
        this.Relay = RelayType.RelaysTempWidth;
    }

    /// <summary>
    /// Adds an indication to the configuration that the device has logging, really important for versions prior to 3.1.203
    /// </summary>
    public void ActivateLogging()
    {
        this.bitArray.Set(10, true);
        this.Logging = true;
    }

    /// <summary>
    /// Takes a string of 16 length and translates it to a bool array (1 for set, 0 for unset)
    /// </summary>
    /// <param name="hwConfArray">string of on and offs</param>
    /// <param name="release">release information</param>
    public void SetHardwareConfiguration(string hwConfArray, ReleaseInformation release)
    {
        // Character i of the string becomes bit i, and any character other than '1' counts as
        // unset, e.g. "0000001000000000" sets only bit 6.
        this.SetHardwareConfiguration(new BitArray(hwConfArray.Select(c => c == '1').ToArray()), release);
    }

    /// <summary>
    /// Checks the given parameters for existance in setting of the hardware configuretion
    /// </summary>
    /// <param name="hwConfArray">bit array (x is on or off)</param>
    /// <param name="release">release information</param>
    public void SetHardwareConfiguration(BitArray hwConfArray, ReleaseInformation release)
    {
        // Input of any other length is ignored and leaves the current configuration and properties
        // unchanged.
        if (hwConfArray.Length != 16)
        {
            return;
        }

        // The given array is kept as is, so Config later reports exactly these bits rather than
        // the previous state.
        this.bitArray = hwConfArray;
        // From release 3.1.203 on, bits 9 to 15 carry different meanings than in older releases,
        // so the same string decodes differently depending on the firmware.
        if (release.CheckRelease(3, 1, 203))
        {
            // Either of the two bus bits marks the device as Modbus capable.
            if (this.bitArray.Get(6) || this.bitArray.Get(7))
            {
                // Properties are only ever raised here, never reset, so flags from an earlier call
                // stay in effect.
                this.Modbus = true;
            }

            if (this.bitArray.Get(8))
            {
                this.Analog = AnalogType.AnalogTempOrWidth;
            }

            // Checked after bit 8, so when both are set the 4 to 20 mA output wins.
            if (this.bitArray.Get(9))
            {
                this.Analog = AnalogType.Analog4To20Ma;
            }

            if (this.bitArray.Get(10))
            {
                this.Relay = RelayType.RelaysTempWidth;
            }

            if (this.bitArray.Get(11))
            {
                this.Relay = RelayType.RelaysTempAndWidth;
            }

            // Relay bits are tested in ascending order, so the highest set bit among 10 to 12
            // decides the relay type.
            if (this.bitArray.Get(12))
            {
                this.Relay = RelayType.RelaysTempAndWidthMinMax;
            }

            if (this.bitArray.Get(13))
            {
                this.Logging = true;
            }

            if (this.bitArray.Get(14))
            {
                this.CCD = CcdType.Pixel1024;
            }

            // Bit 15 is tested last, so it overrides bit 14 and the device is taken as 512 pixels
            // when both are set.
            if (this.bitArray.Get(15))
            {
                this.CCD = CcdType.Pixel512;
            }
        }
        else
        {
            if (this.bitArray.Get(6) || this.bitArray.Get(7))
            {
                this.Modbus = true;
            }

            if (this.bitArray.Get(8))
            {
                this.Analog = AnalogType.AnalogTempOrWidth;
            }

            if (this.bitArray.Get(9))
            {
                this.Relay = RelayType.RelaysTempWidth;
            }

            if (this.bitArray.Get(10))
            {
                this.Logging = true;
            }

            if (this.bitArray.Get(11))
            {
                this.CCD = CcdType.Pixel1024;
            }

            // As in the newer layout, the 512 pixel bit is checked after the 1024 pixel bit and
            // wins if both are set.
            if (this.bitArray.Get(12))
            {
                this.CCD = CcdType.Pixel512;
            }
        }
    }
}
