/*
 * Valid work steps, the same seven members as CertWorkState, with no Write step.
 */
namespace Belsator.Enums
{
    public enum ValidWorkState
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
