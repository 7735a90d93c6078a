/*
 * One point of a calibration table: edge and temperature in tenths of a degree.
 */
namespace Belsator.Interfaces
{
    public interface ICalibPoint
    {
        ushort Edge { get; }
        short Temp { get; }
    }
}
