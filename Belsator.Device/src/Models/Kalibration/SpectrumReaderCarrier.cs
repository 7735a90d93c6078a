/*
 * Bundles one spectrum reading for handing over from a background task: the points, their
 * calibration point, an optional CCD temperature and optional debug values. The properties are set
 * once in the constructor, and the lists are stored by reference, not copied.
 */
using System.Collections.Generic;
using System.Drawing;
using Belsator.Utilities;

namespace Belsator.Device.Models.Kalibration
{
    /// <summary>
    /// Struc for carry Spectrum infromation use int background tesk
    /// </summary>
    public struct SpectrumReaderCarrier
    {
        public SpectrumReaderCarrier(
            List<Point> data,
            CalibPoint tmpPoint,
            byte? ccdTemp,
            List<int?> debug
            )
        {
            Spectrum = data;
            Point = tmpPoint;
            CCD_Temp = ccdTemp;
            DebugValues = debug;
        }

        public byte? CCD_Temp { get; }

        public List<int?> DebugValues { get; }

        public CalibPoint Point { get; }

        public List<Point> Spectrum { get; }
    }
}
