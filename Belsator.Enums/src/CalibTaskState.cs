/*
 * Calibration task states, which ExtendedToString turns into German texts.
 */
namespace Belsator.Enums
{
    public enum CalibTaskState
    {
        Nothing,
        Run,
        Paused,
        Canceled,
        Finished,
        Error
    }
}
