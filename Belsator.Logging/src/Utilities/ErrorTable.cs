/*
 * A string-typed table with the same four columns that ErrorMessage inserts into errorlogs,
 * logtime included.
 */
namespace Belsator.Logging.Utilities
{
    using System.Data;

    public class ErrorTable : DataTable
    {
        public ErrorTable()
        {
            this.Columns.Add("logsession", typeof(string));
            this.Columns.Add("logtime", typeof(string));
            this.Columns.Add("logsource", typeof(string));
            this.Columns.Add("logmessage", typeof(string));
        }
    }
}
