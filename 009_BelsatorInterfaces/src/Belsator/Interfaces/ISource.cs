/*
 * Where a log entry comes from: the task and the class.method that writes it.
 */
namespace Belsator.Interfaces
{
    public interface ISource
    {
        string Task { get; }

        string Stack(string method);
    }
}
