/*
 * Wraps one byte read from a device as a signal read result.
 */
using Belsator.Interfaces;


namespace Belsator.Device.Records
{

  public class SignalSingle : IReadSignalResult
  {
    public SignalSingle( byte value )
    { Value = value; }
    public byte Value { get; set; }
  }

}
