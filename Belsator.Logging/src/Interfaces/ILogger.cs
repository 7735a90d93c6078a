using Belsator.Interfaces;
using Belsator.Logging.Enums;

namespace Belsator.Logging.Interfaces;

/// <summary>
/// ILogger interface
/// </summary>
public interface ILogger
{
    /// <summary>
    /// write
    /// </summary>
    /// <param name="logLevel">log level</param>
    /// <param name="msg">message</param>
    void Write(LogLevel logLevel, string msg);

    // the task-based writes of the other API generation (Logger.Tasks.cs)
    void WriteAddIn(string addIn, string msg, string parameter);
    void WriteDebug(string task, string msg);
    void WriteDebug(string task, string msg, string parameter);
    void WriteError(ISource source, string msg);
    void WriteError(ISource source, string msg, string parameter);
    void WriteMessage(string task, string msg);
    void WriteMessage(string task, string msg, string parameter);
    void WriteWarning(string task, string msg);
    void WriteWarning(string task, string msg, string parameter);
}
