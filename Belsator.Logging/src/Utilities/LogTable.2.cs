/*
 * A string-typed table with the four columns that LogMessage fills in the logs table.
 */
namespace Belsator.Logging.Utilities
{
    using System.Data;

    public class LogTable : DataTable
    {
        public LogTable()
        {
            this.Columns.Add("logsession", typeof(string));
            this.Columns.Add("logtime", typeof(string));
            this.Columns.Add("logtask", typeof(string));
            this.Columns.Add("logmessage", typeof(string));
        }
    }
}
