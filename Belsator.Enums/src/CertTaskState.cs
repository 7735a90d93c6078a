/*
 * Certification task states, which ExtendedToString turns into German texts.
 */
namespace Belsator.Enums
{
    public enum CertTaskState
    {
        Nothing,
        Run,
        Paused,
        Canceled,
        Finished,
        Error
    }
}
