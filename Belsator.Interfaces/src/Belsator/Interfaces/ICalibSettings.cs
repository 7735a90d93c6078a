/*
 * The settings of calibration: where its files go and how many edges are averaged.
 */
namespace Belsator.Interfaces
{
    public interface ICalibSettings
    {
        int AverageEdgeCounter { get; }

        string GetOrUpdateCalibrationDataPath();
    }
}
