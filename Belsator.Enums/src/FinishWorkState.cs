/*
 * Finisher steps. CallPCShutdown is declared first, so it is 3 and WaitPCShutdown is 4.
 */
namespace Belsator.Enums
{
    public enum FinishWorkState
    {
        Idle,
        SetFinishTemp,
        WaitFinishTemp,
        CallPCShutdown,
        WaitPCShutdown
    }
}
