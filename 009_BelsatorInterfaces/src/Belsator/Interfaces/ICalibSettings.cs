/*
 * The settings of calibration: where its files go and how edges are averaged.
 */
namespace Belsator.Interfaces
{
    public interface ICalibSettings
    {
        bool AverageCertTempEnable { get; }
        int AverageEdgeCounter { get; }
        int RepeatCounter { get; }

        string GetOrUpdateCalibrationDataPath();
    }
}
