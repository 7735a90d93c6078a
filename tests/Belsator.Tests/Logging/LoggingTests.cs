/*
 * The program's log: both API generations write their lines into the one session file, and the
 * log database (System.Data.SQLite on the system's SQLite library) stores, filters, pages and
 * deletes its rows.
 */
using Belsator.Logging;
using Belsator.Logging.Database;
using Belsator.Logging.Enums;
using Belsator.Logging.Files;
using Belsator.Logging.Interfaces;
using Belsator.Logging.Utilities;
using Belsator.Utilities;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Belsator.Tests.Logging
{
    public class LoggingTests
    {
        internal class LogSettings : ILogSettings
        {
            public string AppLogPath { get; set; }
        }

        /// <summary>
        /// The GUID gives each call its own folder under the temp path; IOTests uses it as well.
        /// </summary>
        internal static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "belsator-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Logger takes its backend once per process, as the program does at its start.
        /// </summary>
        internal static void InitLogger()
        {
            Logger.Init(LogTarget.File, new LogSettings { AppLogPath = NewFolder() });
        }

        [Fact]
        public void FileLogger_WritesBothApiLinesIntoTheSessionFileAndCountsWarnings()
        {
            string dir = NewFolder();
            // The file is named log_ plus the session id, inside the folder given here.
            var logger = new FileLogger(Logger.ShortSessionId, dir);
            // ErrorServer.Warnings is shared by every test in the process, so the test checks only
            // that it grew from this reading.
            int warnings = ErrorServer.Warnings;

            logger.Write(LogLevel.Warning, "Port COM3 belegt");
            logger.WriteMessage("Suche", "Modul gefunden", "42");
            logger.WriteError(new Source("Test", "Suche").Stack("Run"), "Zeitüberschreitung");

            string[] lines = File.ReadAllLines(Path.Combine(dir, "log_" + Logger.ShortSessionId + ".txt"));
            Assert.Equal(3, lines.Length);
            // A line holds date dd.MM.yyyy, time with two fraction digits, the level in brackets,
            // then the text; the older Write call has no source part.
            Assert.Matches(@"^\d\d\.\d\d\.\d{4} \d\d:\d\d:\d\d\.\d\d:\[Warning\]:Port COM3 belegt$", lines[0]);
            Assert.EndsWith(":[Info]:Suche:Modul gefunden 42", lines[1]);
            Assert.EndsWith(":[Error]:Suche:Zeitüberschreitung", lines[2]);
            Assert.True(ErrorServer.Warnings > warnings);
        }

        [Fact]
        public void InternalDataBase2_StoresFiltersPagesAndDeletesRows()
        {
            InternalDataBase2.Initialization("20240305_140700", NewFolder());
            InternalDataBase2 db = InternalDataBase2.Instance;
            const string insert = "INSERT INTO logs (logsession, logtime, loglevel, logmessage) VALUES (@session, @logtime, @loglevel, @logmessage);";
            foreach (var level in new[] { "Info", "Error", "Info" })
            {
                // Only level and message are passed, yet the count by session below finds all
                // three rows, so the session given to Initialization ends up in each row. The
                // apostrophe in the message must survive storage.
                db.Add(insert, new Dictionary<string, object> { { "@loglevel", level }, { "@logmessage", "it's " + level } });
            }

            // The rows are written by the background task.
            for (int i = 0; i < 50 && db.LogEntriesCountFunction(null, null) < 3; i++)
                System.Threading.Thread.Sleep(100);

            Assert.Equal(3, db.LogEntriesCountFunction("20240305_140700", null));
            Assert.Equal(1, db.LogEntriesCountFunction(null, "Error"));
            Assert.Equal(new[] { "Error", "Info" }, db.GetLogLevels().OrderBy(l => l));
            // Two rows have level Info, but this call returns one, which shows that the result is
            // paged.
            LogTable page = db.LogEntriesLoadFunction(1, 1, null, "Info");
            Assert.Single(page.Rows.Cast<System.Data.DataRow>());
            Assert.Equal("it's Info", page.Rows[0]["logmessage"]);

            // Deleting by level Error removes the one Error row and leaves the two Info rows.
            db.LogEntriesDeleteFunction(null, "Error");
            Assert.Equal(2, db.LogEntriesCountFunction(null, null));
        }
    }
}
