/*
 * Holds a list of nullable short values read from a device as a generic read result.
 */
using Belsator.Interfaces;
using System.Collections.Generic;

namespace Belsator.Device.Records
{

  public class ShortList : IReadGenericResult
  {
    public ShortList( List<short?> values )
    { Values = values; }
    public List<short?> Values { get; set; }
  }

}
