namespace Belsator.Logging.Interfaces;

/// <summary>
/// ILogSettings interface
/// </summary>
public interface ILogSettings
{
    /// <summary>
    /// folder of the log files and of the log database
    /// </summary>
    string AppLogPath { get; }
}
