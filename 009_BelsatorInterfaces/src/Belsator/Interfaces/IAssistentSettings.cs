/*
 * The settings the calibration and spectrum plug-ins are given.
 */
namespace Belsator.Interfaces
{
    public interface IAssistentSettings : IExportSettings
    {
    }
}
