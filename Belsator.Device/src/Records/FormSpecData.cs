/*
 * Carries one spectrum as drawing points together with an ExtendedCalibPoint and nullable debug
 * values. The constructor stores all three references as given, and none can be reassigned
 * afterwards.
 */
namespace Belsator.Device.Records
{
    using System.Collections.Generic;
    using System.Drawing;
    using Belsator.Utilities;

    public struct FormSpecData
    {
        public FormSpecData(List<Point> data, ExtendedCalibPoint point, List<short?> debug)
        {
            this.Spectrum = data;
            this.Point = point;
            this.DebugValues = debug;
        }

        public List<short?> DebugValues { get; }

        public ExtendedCalibPoint Point { get; }

        public List<Point> Spectrum { get; }
    }
}
