/*
 * Decodes a device's 16-bit hardware option word into typed properties: interfaces, analog output,
 * relay type, logging, reference sensor and CCD type. The word arrives either as a BitArray from
 * the device or as a string of '0' and '1' characters from a saved list row. Its bit layout
 * depends on the firmware release. For devices too old to report the word, the Activate methods
 * set single options and their legacy bits, so Config always renders the bits currently held.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using System.Collections;
using System.Linq;

namespace Belsator.Device.Models
{
  /// <summary>
  ///   Hardware configuration of a device.
  /// </summary>
  /// <seealso cref="IHardwareConfiguration" />
  public class HardwareConfiguration : IHardwareConfiguration
  {
    #region ---- Constructors ----

    /// <summary>
    ///   Initializes a new instance of the <see cref="HardwareConfiguration" /> class.
    /// </summary>
    public HardwareConfiguration()
    {
      // All sixteen bits start clear, matching the None and false defaults set below.
      this.bitArray = new BitArray( 16, false );
      Analog = AnalogType.None;
      Ethernet = ComType.None;
      Relay = RelayType.None;
      RS485 = ComType.None;
      Logging = false;
      CCD = CcdType.NoType;
    }
    #endregion

    #region ---- Private fields ----
    /// <summary>
    /// After SetHardwareConfiguration this is the caller's BitArray itself, not a copy, so later
    /// Activate calls change that array too.
    /// </summary>
    private BitArray bitArray;
    #endregion

    #region -- Public Properties --

    /// <summary>
    ///   Gets the analog type.
    /// </summary>
    public AnalogType Analog { get; private set; }
    /// <summary>
    ///   Gets the CCD type.
    /// </summary>
    public CcdType CCD { get; private set; }
    /// <summary>
    ///   Gets the name of the CCD.
    /// </summary>
    public string CCDName => this.CCD.Description();
    /// <summary>
    ///   Gets the CCD pixel.
    /// </summary>
    public int CCDPixel => (int)this.CCD;
    /// <summary>
    ///   Gets the configuration string.
    /// </summary>
    public string Config { get { return this.bitArray.ToBitString(); } }
    /// <summary>
    ///   Gets a value indicating whether a display is available.
    /// </summary>
    public bool Display { get; private set; }

    /// <summary>
    ///   Gets the Ethernet communication type.
    /// </summary>
    public ComType Ethernet { get; private set; }
    /// <summary>
    ///   Gets a value indicating whether the logging is activated.
    /// </summary>
    public bool Logging { get; private set; }
    /// <summary>
    ///   Gets a value indicating whether a LED is available.
    /// </summary>
    public bool LED { get; private set; }
    /// <summary>
    ///   Gets the maximum threshold for the edge search.
    /// </summary>
    public ushort MaxEdge => (ushort)System.Math.Min( this.CCDPixel * 100, ushort.MaxValue );
    /// <summary>
    ///   Gets a value indicating whether Modbus is used on RS485 or Ethernet.
    /// </summary>
    public bool Modbus => this.RS485 == ComType.Modbus || this.Ethernet == ComType.Modbus;
    /// <summary>
    ///   Gets a value indicating whether a reference sensor is available.
    /// </summary>
    public bool RefSensor { get; private set; }
    /// <summary>
    ///   Gets the relay type.
    /// </summary>
    public RelayType Relay { get; private set; }
    /// <summary>
    ///   Gets a value indicating whether RS232 is available.
    /// </summary>
    public bool RS232 { get; private set; }
    /// <summary>
    ///   Gets the RS485 communication type.
    /// </summary>
    public ComType RS485 { get; private set; }
    /// <summary>
    ///   Gets a value indicating whether USB is available.
    /// </summary>
    public bool USB { get; private set; }
    #endregion

    #region -- Public Methods --

    /// <summary>
    ///   Activates the Analog output.
    /// </summary>
    public void ActivateAnalog()
    {
      // Bit 8 is the analog current output in both layouts.
      this.bitArray.Set( 8, true );
      Analog = AnalogType.Current;

    }
    /// <summary>
    ///   Activates the Relay.
    /// </summary>
    public void ActivateRelay()
    {
      // Bit 9 means a normal relay in the older layout; in the newer one it means extended current
      // output.
      this.bitArray.Set( 9, true );
      Relay = RelayType.Normal;

    }
    /// <summary>
    ///   Activates the data logging.
    /// </summary>
    public void ActivateLogging()
    {
      // Bit 10 means logging in the older layout but is part of the relay type in the newer one.
      this.bitArray.Set( 10, true );
      this.Logging = true;

    }
    /// <summary>
    ///   Gets the configuration string.
    /// </summary>
    public string GetHardwareConfiguration() { return string.Empty; }
    /// <summary>
    ///   Sets the hardware configuration.
    /// </summary>
    /// <param name="hwConfArray">The hardware configuration string.</param>
    public void SetHardwareConfiguration( string hwConfArray, ReleaseInformation release, DeviceType deviceType )
    {
      // Each character becomes one bit in order, '1' as set and anything else as clear. A string
      // that is not 16 characters long leaves the decoded options unchanged.
      var arr = new BitArray( hwConfArray.Select( c => c == '1' ).ToArray() );
      SetHardwareConfiguration( arr, release );

      // FOTACC devices report their relay through the same bits, but any relay found is treated as
      // a safety relay.
      if ( this.Relay != RelayType.None && deviceType == DeviceType.FOTACC )
      { this.Relay = RelayType.Safety; }
    }

    /// <summary>
    ///   Gets the type of the relay from bits.
    /// </summary>
    /// <param name="bits">The binary number.</param>
    /// <returns>Returns the relay type.</returns>
    private RelayType GetRelayTypeFromBits( BitArray bits )
    {
      // Bits 10 to 12 form a three-bit number with bit 10 lowest. For example, bits 10 and 11 set
      // give 3, StepRelay; 0 or any value from 5 to 7 gives None.
      var idx = ( bits[10] ? 1 : 0 ) | ( bits[11] ? 2 : 0 ) | ( bits[12] ? 4 : 0 );
      switch ( idx )
      {
        case 1: return RelayType.Normal;
        case 2: return RelayType.WindowComparator;
        case 3: return RelayType.StepRelay;
        case 4: return RelayType.Safety;
        default: return RelayType.None;
      }
    }

    /// <summary>
    ///   Sets the hardware configuration.
    /// </summary>
    /// <param name="hwConfArray">Hardware bit array.</param>
    public void SetHardwareConfiguration( BitArray hwConfArray, ReleaseInformation release )
    {
      // Any length other than 16 is ignored and keeps the current state. Otherwise the given array
      // replaces the stored one before decoding.
      if ( hwConfArray.Length != 16 ) { return; }
      this.bitArray = hwConfArray;

      // Flags are only switched on here; a clear bit leaves a flag that was already true from an
      // earlier call or an Activate method.
      if ( this.bitArray.Get( 0 ) ) { this.LED = true; }
      if ( this.bitArray.Get( 1 ) ) { this.Display = true; }

      if ( this.bitArray.Get( 2 ) ) { this.RS232 = true; }
      // Bits 3 and 5 select ASCII on RS485 and Ethernet, but bits 6 and 7 are tested later, so a
      // set Modbus bit wins over its ASCII bit.
      if ( this.bitArray.Get( 3 ) ) { this.RS485 = ComType.Ascii; }

      if ( this.bitArray.Get( 4 ) ) { this.USB = true; }
      if ( this.bitArray.Get( 5 ) ) { Ethernet = ComType.Ascii; }

      if ( this.bitArray.Get( 6 ) ) { this.RS485 = ComType.Modbus; }
      if ( this.bitArray.Get( 7 ) ) { this.Ethernet = ComType.Modbus; }

      if ( this.bitArray.Get( 8 ) ) { Analog = AnalogType.Current; }

      // Firmware 3 with library 1.203 or newer uses the newer layout: 9 is extended current, 10 to
      // 12 the relay type, 13 logging, 14 reference sensor and 15 the high-resolution CCD. Relay
      // is always recomputed here and can fall back to None.
      if ( release.CheckRelease( 3, 1, 203 ) )
      {
        if ( this.bitArray.Get( 9 ) ) { Analog = AnalogType.CurrentExtended; }

        Relay = GetRelayTypeFromBits( this.bitArray );

        if ( this.bitArray.Get( 13 ) ) { this.Logging = true; }
        if ( this.bitArray.Get( 14 ) ) { this.RefSensor = true; }
        if ( this.bitArray.Get( 15 ) ) { CCD = CcdType.HighRes; }
      }
      else
      {
        // Older layout: 9 is relay, 10 logging, and 11 and 12 the CCD type; bit 12 is tested last,
        // so it wins when both are set.
        if ( this.bitArray.Get( 9 ) ) { Relay = RelayType.Normal; }
        if ( this.bitArray.Get( 10 ) ) { this.Logging = true; }
        if ( this.bitArray.Get( 11 ) ) { CCD = CcdType.HardLine; }
        if ( this.bitArray.Get( 12 ) ) { CCD = CcdType.HighRes; }
      }
    }
    #endregion
  }
}
