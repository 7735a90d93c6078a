/*
 * Malib task states. Wait stands where Paused appears in the other task enums.
 */
namespace Belsator.Enums
{
    public enum MalibTaskState
    {
        Nothing,
        Run,
        Wait,
        Canceled,
        Finished,
        Error
    }
}
