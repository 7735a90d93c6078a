/*
 * Bundles what one extended spectrum read returns: the spectrum points, the channel's calibration
 * point, the debug variables and a success flag.
 */
using Belsator.Utilities;
using System.Collections.Generic;
using System.Drawing;

namespace Belsator.Device.Models.Assistant
{
    public struct SpectrumReaderCarrier
    {
        /// <summary>
        /// Chaining to this() leaves the spectrum, point and debug values null, so this form
        /// carries only the result flag.
        /// </summary>
        public SpectrumReaderCarrier(bool result) : this()
        {
            Result = result;
        }

        public SpectrumReaderCarrier(List<Point> data, CalibPoint tmpPoint, List<int?> debug, bool result)
        {
            Spectrum = data;
            Point = tmpPoint;
            DebugValues = debug;
            Result = result;
        }

        public List<int?> DebugValues { get; }

        public CalibPoint Point { get; }

        public bool Result { get; }

        public List<Point> Spectrum { get; }
    }
}
