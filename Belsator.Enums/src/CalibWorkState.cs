/*
 * Calibration work steps. ExtendedToString gives every step except Idle a German text.
 */
namespace Belsator.Enums
{
    public enum CalibWorkState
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
