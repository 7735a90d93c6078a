/*
 * Which task is running. Unlike PlannedTask, it has Finish and has no CalibCert.
 */
namespace Belsator.Enums
{
    public enum RunningTask
    {
        None,
        Calib,
        Cert,
        CalibTest,
        Malib,
        Finish
    }
}
