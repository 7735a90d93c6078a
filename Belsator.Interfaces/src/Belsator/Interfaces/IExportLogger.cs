/*
 * Writes a log job to a file (text or Excel): the file with its header, then one row at a time.
 */
using System.Collections.Generic;

namespace Belsator.Interfaces
{
    public interface IExportLogger
    {
        string FilePath { get; }

        bool CreateLogFile(string fileName, List<string> channelNames);
        int WriteLine(ILogRow logRow);
    }
}
