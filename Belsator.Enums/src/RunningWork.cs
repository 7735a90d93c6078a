/*
 * Status of the current work, from None through Canceled, numbered 0 to 4.
 */
namespace Belsator.Enums
{
    public enum RunningWork
    {
        None,
        Running,
        Pause,
        Finish,
        Canceled
    }
}
