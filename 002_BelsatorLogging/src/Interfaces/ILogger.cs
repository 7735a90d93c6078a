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
}
