/*
 * Outcome of a communication step: success flag, short text for the user, detailed log text.
 */
namespace Belsator.Interfaces
{
    public interface IComResult
    {
        bool IsSuccess { get; }
        string LogMessage { get; }
        string ShowMessage { get; }
    }
}
