/*
 * Valid task states, which ExtendedToString turns into calibrator-test texts.
 */
namespace Belsator.Enums
{
    public enum ValidTaskState
    {
        Nothing,
        Run,
        Paused,
        Canceled,
        Finished,
        Error
    }
}
