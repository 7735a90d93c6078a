/*
 * Logs the traffic of one port: what was sent, what was read, and signals.
 */
namespace Belsator.Interfaces
{
    public interface ITeleLogger
    {
        void LogRead(string message);
        void LogSend(string message);
        void LogSignal(bool signal = true);
    }
}
