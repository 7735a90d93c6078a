/*
 * One point of a calibration table: the edge (CCD pixel position in hundredths) and the
 * temperature in tenths of a degree. The text form is the one of the calibration files, the
 * edge first: "12345 235".
 */
using Belsator.Interfaces;
using System;

namespace Belsator.Utilities
{
    public class CalibPoint : ICalibPoint
    {
        /// <summary>
        /// Empty point for a new row of the table.
        /// </summary>
        public CalibPoint()
        { }

        /// <summary>
        /// Reads both values as decimal text; text that is no number throws FormatException.
        /// </summary>
        public CalibPoint(string edge, string temp)
        {
            Edge = Convert.ToUInt16(edge);
            Temp = Convert.ToInt16(temp);
        }

        /// <summary>
        /// The device reports edges as uint; a table edge fits a ushort.
        /// </summary>
        public CalibPoint(uint edge, short temp)
        {
            Edge = (ushort)edge;
            Temp = temp;
        }

        public ushort Edge { get; set; }
        public short Temp { get; set; }
    }
}
