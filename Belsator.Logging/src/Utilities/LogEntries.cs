/*
 * A string-typed table with the six columns of the logs INSERT built by LogEntry, including
 * logtype and logsource.
 */
namespace Belsator.Logging.Utilities
{
    using System.Data;

    public class LogEntries : DataTable
    {
        public LogEntries()
        {
            this.Columns.Add("logsession", typeof(string));
            this.Columns.Add("logtime", typeof(string));
            this.Columns.Add("logtype", typeof(string));
            this.Columns.Add("logtask", typeof(string));
            this.Columns.Add("logmessage", typeof(string));
            this.Columns.Add("logsource", typeof(string));
        }
    }
}
