/*
 * Finisher task states. PreShutDown gets its own program-closing text in ExtendedToString.
 */
namespace Belsator.Enums
{
    public enum FinishTaskState
    {
        Nothing,
        Run,
        Canceled,
        Finished,
        Error,
        PreShutDown
    }
}
