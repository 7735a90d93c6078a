/*
 * Writes the file of one log job: CreateLogFile makes it (header with the channel names) and
 * WriteLine appends one timestamped row. The work is handed on to the CSV writer of Belsator.IO
 * (TextLogger), which puts the file into the data folder, where the data view opens it.
 */
using Belsator.Assistent2.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.IO.Export;
using System.Collections.Generic;

namespace Belsator.Assistent2.IO
{
    public class Writer
    {
        private readonly IExportSettings settings;
        private IExportLogger logger;
        private int rowNumber;

        public Writer(IExportSettings settings, ReadType type)
        {
            this.settings = settings;
        }

        public string FilePath => logger.FilePath;

        public bool CreateLogFile(string name, List<string> channelNames)
        {
            logger = new TextLogger(settings, name);
            return logger.CreateLogFile(name, channelNames);
        }

        /// <summary>
        /// false: Zeile nicht geschrieben.
        /// </summary>
        public bool WriteLine(LogJobRow row)
        {
            row.RowNumber = ++rowNumber;
            return logger.WriteLine(row) == 0;
        }
    }
}
