/*
 * Calibration point that adds a signal byte to the edge and temperature held by CalibPoint.
 */
namespace Belsator.Utilities
{
    // Erweiterter Klasse für CalibPoint
    public class ExtendedCalibPoint : CalibPoint
    {
        public ExtendedCalibPoint(ushort edge, short temp, byte signal) : base(edge, temp)
        {
            Signal = signal;
        }

        public byte Signal { get; set; }
    }
}
