/*
 * A named spectrum row with integer channel values. One constructor builds the name from
 * temperature, edge and integration time, the other from date and channel, and SetValues appends
 * the parsed columns.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Belsator.Utilities
{
    public class SpecRow
	{
        public SpecRow(string temp, string edge, string intTime)
        {
            // The temperature is right-aligned in six places and edge and time left-aligned in
            // five and four, so that names line up in a list.
            Name = String.Format("{0,6}°C (E:{1,-5} tᵢ:{2,-4})", temp, edge, intTime);
            Values = new List<int>();
        }

        public SpecRow(string date, string channel)
		{ 
			Name = String.Format("{0} {1}", date, channel );
            Values = new List<int>();
        }

        public string Name { get; }
        public List<int> Values { get; }

        /// <summary>
        /// Ermittelt Kanal-Werte für mehrere Spektren aus einer Zeile im ATC-Rohdaten-File (., o.ä.). 
        /// </summary>
        /// <param name="columns">Liste von Werten im Format ganze Zahl (öhne Tausender-Trennzeichen).</param>
        public void SetValues(List<string> columns)
        {
            foreach (string column in columns)
            {
                // Columns that fail invariant integer parsing, such as "1,234" or empty text, are
                // skipped silently, so Values can have fewer entries than columns; a second call
                // appends rather than replaces.
                if (Int32.TryParse(column, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value))
                {
                    Values.Add(value);
                }
            }
        }
    }
}
