/*
 * Holds a list of nullable bytes read from a device as a generic read result.
 */
using Belsator.Interfaces;
using System.Collections.Generic;

namespace Belsator.Device.Records
{

  public class ByteList : IReadGenericResult
  {
    public ByteList( List<byte?> values )
    { Values = values; }
    public List<byte?> Values { get; set; }
  }

}
