using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Utilities
{
	public static class AlgebraicChannelExtensions
	{ 
		/// <summary>
		/// Zsumowanie temperatur.
		/// </summary>
		/// <param name="values">Kolekcja z poszczególnymi temperaturami.</param>
		/// <returns>Zwraca sumę temperatur.</returns>
    public static short? NullableSum(this IEnumerable<short?> values)
    {
      return values.Aggregate(default(short?), (sum, value) => 
        (short?)(value != null ? sum.GetValueOrDefault() + value.Value : (int?)sum));
    }
	} //public static class AlgebraicChannelExtensions
} //namespace Belsator.Device.Utilities
