/*
 * Holds what the port scan learned about one device: name, serial number, port and bus address,
 * releases, hardware options and channel count. It converts to and from a ten-column ListViewItem,
 * so a found list can be shown and then rebuilt from its rows. It also formats itself for file
 * names, for display and for single channels. Setting Name also sets DevType, which the hardware
 * decoding uses to treat FOTACC relays as safety relays.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using System;
using System.Windows.Forms;

namespace Belsator.Device.Models
{
  /// <summary>
  ///   Represents a detected device.
  /// </summary>
  public class BelsatorItem
  {
    #region -- Constructors --
    /// <summary>
    ///   Initializes a new instance of the <see cref="BelsatorItem" /> class.
    /// </summary>
    /// <param name="comType">Type of the COM.</param>
    public BelsatorItem( ComType comType )
    {
      // Release and Hardware start empty; the port scan fills them from device answers after
      // construction.
      this.BusAddress = 0;
      this.ModuleNumber = 0;
      this.ChannelCnt = 0;
      this.Release = new ReleaseInformation();
      this.Hardware = new HardwareConfiguration();
      this.Name = null;
      this.PortName = null;
      this.SerialNum = null;
      this.ComType = comType;
    }
    /// <summary>
    ///   Initializes a new instance of the <see cref="BelsatorItem" /> class.
    /// </summary>
    /// <param name="Items">The items.</param>
    public BelsatorItem( ListViewItem.ListViewSubItemCollection Items )
    {
      // Name must be set first, because its setter fills DevType, which the hardware decoding
      // below reads.
      this.Name = Items[0].Text;
      this.SerialNum = Items[1].Text;
      this.PortName = Items[2].Text;
      // Columns 3 to 5 go through Convert.ToByte, so text that is not a number from 0 to 255
      // throws and no item is built.
      this.BusAddress = Convert.ToByte( Items[3].Text );
      this.ModuleNumber = Convert.ToByte( Items[4].Text );
      this.ChannelCnt = Convert.ToByte( Items[5].Text );

      this.Release = new ReleaseInformation();
      // The firmware column is set before the library column, because a four-part firmware string
      // marks the release as handheld, and the library column is then ignored.
      this.Release.SetFirmwareRelease( Items[6].Text );
      this.Release.SetFirmwareLibraryRelease( Items[7].Text );


      this.Hardware = new HardwareConfiguration();
      this.Hardware.SetHardwareConfiguration( Items[8].Text, this.Release, this.DevType );

      // Column 9 falls back to Ascii when its text is not a ComType name.
      if ( Enum.TryParse( Items[9].Text, out ComType t ) )
      { ComType = t; }
      else
      { ComType = ComType.Ascii; }
    }
    #endregion

    #region -- Properties --
    /// <summary>
    ///   Gets the bus address.
    /// </summary>
    public byte BusAddress { get; set; }
    /// <summary>
    ///   Gets the number of channels.
    /// </summary>
    public byte ChannelCnt { get; set; }
    /// <summary>
    ///   Gets or sets the type of the COM.
    /// </summary>
    public ComType ComType { get; set; }
    /// <summary>
    ///   Gets or sets the type of the dev.
    /// </summary>
    public DeviceType DevType { get; set; }
    /// <summary>
    ///   Gets the hardware configuration.
    /// </summary>
    public HardwareConfiguration Hardware { get; set; }

    /// <summary>
    ///   Gets the module number.
    /// </summary>
    public byte ModuleNumber { get; set; }
    /// <summary>
    ///   Gets the name.
    /// </summary>
    public string Name
    {
      get
      {
        return name;
      }

      set
      {
        // Keeps only the text before the first NUL character, and null becomes an empty name.
        // DevType is looked up again only when the resulting name differs from the stored one.
        var tokens = ( value ?? string.Empty ).Split( '\0' );
        var value2 = tokens[0];

        if ( name != value2 )
        {
          name = value2;
          DevType = EnumLookup.ParseEnum( name );
        }
      }
    }
    /// <summary>
    ///   Gets the name of the port.
    /// </summary>
    public string PortName { get; set; }

    /// <summary>
    ///   Port name without a device folder, for file names and channel strings: COM3 stays COM3,
    ///   /dev/ttyUSB0 gives ttyUSB0.
    /// </summary>
    private string PortId => System.IO.Path.GetFileName( PortName );

    /// <summary>
    ///   Gets the release information.
    /// </summary>
    public ReleaseInformation Release { get; set; }
    /// <summary>
    ///   Gets the serial number.
    /// </summary>
    public string SerialNum { get; set; }
    #endregion

    #region -- Public Methods --
    /// <summary>
    ///   Files string.
    /// </summary>
    public string ToFileString()
    {
      // Fields are joined with underscores. For example, name Model, serial 123, 4 channels, COM3
      // and bus address 2 give Model_123_Ch4_COM3_2; with bus address 0 the address is left out.
      if ( BusAddress > 0 )
      {
        if ( ModuleNumber > 0 )
        { return $"{ Name }_{ SerialNum }_M{ ModuleNumber }_Ch{ ChannelCnt }_{ PortId }_{ BusAddress }"; }

        return string.Format( "{0}_{1}_Ch{2}_{3}_{4}", Name, SerialNum, ChannelCnt, PortId, BusAddress );
      }
      else
      {
        if ( ModuleNumber > 0 )
        { throw new NotImplementedException(); }

        return string.Format( "{0}_{1}_Ch{2}_{3}", Name, SerialNum, ChannelCnt, PortId );
      }
    }
    /// <summary>
    ///   Converts the <see cref="T:System.Object" /> to string.
    /// </summary>
    /// <returns>Returns the item ListViewItem.</returns>
    public ListViewItem ToItem()
    {
      // The column order here is the order the ListViewItem constructor above reads back, so a
      // change to one needs the same change in the other.
      return new ListViewItem(
                     new[] { Name, SerialNum, PortName, Convert.ToString( BusAddress ),
                      Convert.ToString( ModuleNumber ), Convert.ToString( ChannelCnt ),
                      this.Release.FirmwareRelease, this.Release.FirmwareLibraryRelease, this.Hardware.Config,ComType.ToString() } );
    }
    /// <summary>
    ///   Converts the <see cref="T:System.Object" /> to string.
    /// </summary>
    /// <returns>Returns the item string.</returns>
    public override string ToString()
    {
      // Uses the same pieces as ToFileString, joined with spaces and with the address as
      // PortName:BusAddress, for example Model 123 Ch4 COM3:2.
      if ( BusAddress > 0 )
      {
        if ( ModuleNumber > 0 )
        { return $"{ Name } { SerialNum } M{ ModuleNumber } Ch{ ChannelCnt } { PortName }:{ BusAddress }"; }

        return $"{ Name } { SerialNum } Ch{ ChannelCnt} { PortName }:{ BusAddress }";
      }
      else
      {
        if ( ModuleNumber > 0 )
        { throw new NotImplementedException(); }

        return $"{ Name } { SerialNum } Ch{ ChannelCnt } { PortName }";
      }
    }

    public string ToChannelString( int number )
    {
      if ( BusAddress > 0 )
      {
        // PortId.Substring(3) drops the first three characters, and the bus address is two-digit
        // hex. For example, COM12 at bus address 10, channel 3, gives C12A0A_Ch3.
        if ( ModuleNumber > 0 )
        { return $"C{ PortId.Substring( 3 ) }A{ BusAddress:X2}M{ ModuleNumber }_Ch{ number:D1}"; }

        return $"C{ PortId.Substring( 3 ) }A{ BusAddress:X2}_Ch{ number:D1}";
      }
      else
      {
        if ( ModuleNumber > 0 )
        { throw new NotImplementedException(); }

        return $"C{ PortId.Substring( 3 ) }_Ch{ number:D1}";
      }
    }
    #endregion
    #region -- Private Fields --
    private string name;
    #endregion
  }
}
