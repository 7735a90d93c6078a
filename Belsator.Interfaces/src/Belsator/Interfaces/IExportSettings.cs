/*
 * The settings for writing log, calibration and spectrum files.
 */
namespace Belsator.Interfaces
{
    public interface IExportSettings
    {
        string CustomDataPath { get; set; }
        string DataPath { get; }
        char Seperator { get; }
        bool ShowCertLostInfo { get; set; }
    }
}
