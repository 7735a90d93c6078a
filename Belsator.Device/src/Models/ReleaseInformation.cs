using Belsator.Interfaces;
using Belsator.Logging;
using System;

namespace Belsator.Device.Models
{
  /// <summary>
  /// Parses the firmware and firmware library release strings a device reports into numbers. It
  /// keeps a normalised text of each and answers whether a device reaches a given release.
  /// SetFirmwareRelease should run before SetFirmwareLibraryRelease, because a four-part firmware
  /// string already carries the library release and blocks later library updates. Parse errors are
  /// logged, not thrown, and can leave the numbers partly updated.
  /// </summary>
  public class ReleaseInformation : IReleaseInformation
  {
    #region ---- Private fields ----
    private int firmwareLibraryMajor;
    private int firmwareLibraryMinor;
    private string firmwareLibraryRelease;
    private int firmwareMajor;
    private int firmwareMinor;
    private string firmwareRelease;
    private bool mHandHeld;
    #endregion

    #region -- Public Properties --
    /// <summary>
    ///   Gets the firmware library release.
    /// </summary>
    public string FirmwareLibraryRelease { get { return firmwareLibraryRelease; } }
    /// <summary>
    ///   Gets the firmware release.
    /// </summary>
    public string FirmwareRelease { get { return firmwareRelease; } }

    #endregion

    #region -- Public Methods --
    /// <summary>
    ///   Checks the release.
    /// </summary>
    /// <param name="fwMajorNum">Firmware release number major.</param>
    /// <param name="fwLibMajorNum">Firmware library release number major.</param>
    /// <param name="fwLibMinorNum">Firmware library release number minor.</param>
    /// <returns>
    ///   Returns true if the value is greater then the number.
    /// </returns>
    public bool CheckRelease( int fwMajorNum, int fwLibMajorNum, int fwLibMinorNum )
    {
      // Compares firmware major, then library major, then library minor as at least; firmware
      // minor plays no part. Example: firmware 3 with library 1.600 passes CheckRelease(3, 1,
      // 600), library 1.599 fails, and any firmware 4 passes. A fresh instance holds zeros and
      // fails any positive threshold.
      if ( this.firmwareMajor > fwMajorNum ) { return true; }
      if ( this.firmwareMajor < fwMajorNum ) { return false; }
      if ( this.firmwareLibraryMajor > fwLibMajorNum ) { return true; }
      if ( this.firmwareLibraryMajor < fwLibMajorNum ) { return false; }

      if ( this.firmwareLibraryMinor >= fwLibMinorNum ) { return true; }

      return false;
    }

    /// <summary>
    ///   Sets the firmware library release.
    /// </summary>
    /// <param name="fwLibstring">The firmware library string.</param>
    public void SetFirmwareLibraryRelease( string fwLibstring )
    {
      // Ignored once a four-part firmware string has set the library release.
      if ( mHandHeld ) { return; }

      var arr = fwLibstring.Split( '.' );

      try
      {
        if ( arr.Length == 2 )
        {
          this.firmwareLibraryMajor = Convert.ToInt16( arr[0] );
          this.firmwareLibraryMinor = Convert.ToInt16( arr[1] );
          this.firmwareLibraryRelease = fwLibstring;
        }
        else
        {
          // Without exactly one dot, leading zeros are stripped, the first digit becomes the major
          // and the rest the minor. For example, 01600 gives major 1, minor 600 and text 1.600.
          fwLibstring = fwLibstring.TrimStart( '0' );
          this.firmwareLibraryMajor = Convert.ToInt16( fwLibstring.Substring( 0, 1 ) );
          this.firmwareLibraryMinor = Convert.ToInt16( fwLibstring.Substring( 1 ) );
          this.firmwareLibraryRelease = this.firmwareLibraryMajor + "." + this.firmwareLibraryMinor.ToString( "D3" );
        }
      }
      catch ( Exception ex )
      {
        Logger.WriteError( ex );
      }
    }
    /// <summary>
    ///   Sets the firmware release.
    /// </summary>
    /// <param name="fwstring">The firmware string.</param>
    public void SetFirmwareRelease( string fwstring )
    {
      var arr = fwstring.Split( '.' );

      try
      {
        switch ( arr.Length )
        {
          case 4:
            this.mHandHeld = true;
            this.firmwareMajor = Convert.ToInt16( arr[0] );
            this.firmwareMinor = Convert.ToInt16( arr[1] );
            this.firmwareLibraryMajor = Convert.ToInt16( arr[2].Substring( 0, 1 ) );
            this.firmwareLibraryMinor = Convert.ToInt16( arr[2].Substring( 1 ) + arr[3] );
            this.firmwareRelease = this.firmwareMajor + "." + this.firmwareMinor.ToString( "D3" );
            this.firmwareLibraryRelease = this.firmwareLibraryMajor + "." + this.firmwareLibraryMinor.ToString( "D3" );
            break;
          case 3:
            // With three parts, the middle one is skipped and the minor is shown with four digits,
            // so 3.0.25 becomes 3.0025.
            this.firmwareMajor = Convert.ToInt16( arr[0] );
            this.firmwareMinor = Convert.ToInt16( arr[2] );
            this.firmwareRelease = this.firmwareMajor + "." + this.firmwareMinor.ToString( "D4" );
            break;
          case 2:
            this.firmwareMajor = Convert.ToInt16( arr[0] );
            this.firmwareMinor = Convert.ToInt16( arr[1] );
            this.firmwareRelease = fwstring;
            break;
          case 1:
            // A bare number such as 0312 loses its leading zeros, then its first digit is the
            // major, giving 3.012. Part counts other than 1 to 4 leave every field unchanged.
            fwstring = fwstring.TrimStart( '0' );
            this.firmwareMajor = Convert.ToInt16( fwstring.Substring( 0, 1 ) );
            this.firmwareMinor = Convert.ToInt16( fwstring.Substring( 1 ) );
            this.firmwareRelease = this.firmwareMajor + "." + this.firmwareMinor.ToString( "D3" );
            break;
        }
      }
      catch ( Exception ex )
      {
        Logger.WriteError( ex );
      }
    }
    #endregion

  }
}
