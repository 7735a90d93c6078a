namespace Belsator.Logging.Enums;

/// <summary>
/// Logtarget
/// </summary>
public enum LogTarget
{
    /// <summary>
    /// DB Writer
    /// </summary>
    Database,

    /// <summary>
    /// File Writer
    /// </summary>
    File,

    /// <summary>
    /// Disable Logging
    /// </summary>
    None
}
