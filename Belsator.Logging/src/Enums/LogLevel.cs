namespace Belsator.Logging.Enums;

/// <summary>
/// Log levels
/// </summary>
public enum LogLevel
{
    /// <summary>
    /// Info
    /// </summary>
    Info = 0,

    /// <summary>
    /// Debug
    /// </summary>
    Debug = 1,

    /// <summary>
    /// Warning
    /// </summary>
    Warning = 2,

    /// <summary>
    /// Error
    /// </summary>
    Error = 3,

    /// <summary>
    /// Add In data
    /// </summary>
    AddIn = 4,
}
