/*
 * An empty, all-string table for application log lines.
 */
using System.Data;

namespace Belsator.Logging.Utilities
{
    /// <summary>
    /// Represents an in-memory cache of log data.
    /// </summary>
    public class LogTable : DataTable
    {
        public LogTable()
        {
            // Session, time, level and message, in that column order.
            Columns.Add("logsession", typeof(string));
            Columns.Add("logtime", typeof(string));
            Columns.Add("loglevel", typeof(string));
            Columns.Add("logmessage", typeof(string));
        }
    }
}
