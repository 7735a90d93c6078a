/*
 * Holds one SQL command text together with its named parameter values.
 */
using System.Collections.Generic;

namespace Belsator.Logging.Utilities
{
    public class SqlLogEntry
    {
        public string CommandText { get; set; }
        public Dictionary<string, object> Parameters { get; set; }
    }
}
