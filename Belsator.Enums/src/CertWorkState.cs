/*
 * Certification work steps. Unlike CalibWorkState, there is no Write step.
 */
namespace Belsator.Enums
{
    public enum CertWorkState
    {
        Idle,
        Init,
        SetTemp,
        WaitTemp,
        WaitStab,
        WaitStabDelay,
        SaveStep,
    }
}
