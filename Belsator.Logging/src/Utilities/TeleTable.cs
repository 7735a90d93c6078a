/*
 * An empty, all-string table for device traffic.
 */
using System.Data;

namespace Belsator.Logging.Utilities
{
    /// <summary>
    /// Represents an in-memory cache of tele data.
    /// </summary>
    public class TeleTable : DataTable
    {
        public TeleTable()
        {
            // Session, time, port, serial, direction and message, in that column order.
            Columns.Add("logsession", typeof(string));
            Columns.Add("logtime", typeof(string));
            Columns.Add("logport", typeof(string));
            Columns.Add("logserial", typeof(string));
            Columns.Add("direction", typeof(string));
            Columns.Add("logmessage", typeof(string));
        }
    }
}
