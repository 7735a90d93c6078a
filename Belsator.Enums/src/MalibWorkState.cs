/*
 * Malib work steps, the same eight members as CalibWorkState, including Write.
 */
namespace Belsator.Enums
{
    public enum MalibWorkState
    {
        Idle,
        Init,
        SetTemp,
        WaitTemp,
        WaitStab,
        WaitStabDelay,
        SaveStep,
        Write,
    }
}
