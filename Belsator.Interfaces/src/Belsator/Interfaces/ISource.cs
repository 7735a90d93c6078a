/*
 * Where a log entry comes from: the task shown with each message and the trace (class.method)
 * of the code that writes it. Stack gives the source one method deeper.
 */
namespace Belsator.Interfaces
{
    public interface ISource
    {
        string Task { get; }
        string Trace { get; }

        ISource Stack(string method);
    }
}
