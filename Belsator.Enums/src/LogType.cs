/*
 * Names the kinds of log entries, numbered upward from zero.
 */
namespace Belsator.Enums
{
    public enum LogType
    {
        Info = 0,
        /// <summary>
        /// Debug is 1, Warning 2, Error 3, AddIn 4.
        /// </summary>
        Debug,
        Warning,
        Error,
        AddIn
    }
}
