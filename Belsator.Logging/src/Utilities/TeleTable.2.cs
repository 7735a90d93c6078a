/*
 * A string-typed table with the telelogs columns from TeleMessage except logsession, in the order
 * time, port, serial, direction, message.
 */
namespace Belsator.Logging.Utilities
{
    using Belsator.Enums;
    using System.Data;

    public class TeleTable : DataTable
    {
        public TeleTable()
        {
            this.Columns.Add("logtime", typeof(string));
            this.Columns.Add("logport", typeof(string));
            this.Columns.Add("logserial", typeof(string));
            this.Columns.Add("direction", typeof(string));
            this.Columns.Add("logmessage", typeof(string));
        }
    }
}
