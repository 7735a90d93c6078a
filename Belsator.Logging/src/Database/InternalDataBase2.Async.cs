/*
 * Keeps one SQLite log database per application and provides the queries and deletes that read and
 * clear it. The private constructor is reached only through Initialization. It creates the data
 * folder and, on first run, the database file with its logs and telelogs tables. It then starts
 * LogMessages on a background task, next to the Logs queue that Add fills. The query and delete
 * methods each open a short-lived connection under sqlLock, with reads taking the read lock and
 * deletes the write lock. Failures go to ErrorServer and are not thrown, so callers get an empty
 * or partial result, zero, or nothing.
 */
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging.Utilities;
using Belsator.Utilities;
using System;
using System.Collections.Concurrent;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Belsator.Logging.Database
{
    public partial class InternalDataBase2 : IDisposable
    {
        /// <summary>
        /// Folder CommonApplicationData/TALVEVIA/&lt;appName&gt; that holds the database file; it
        /// is combined with db both for the file checks and for the connection string.
        /// </summary>
        private readonly string path;
        private readonly Source source;

        /// <summary>
        /// Order matters here: connString must be set before CreateDB, which opens it, and the
        /// tables are created before LogMessages is started.
        /// </summary>
        private InternalDataBase2(string appName)
        {
            // Session id is yyMMddHHmm. For example, 14:07 on day 5 of month 3 in year 2031 gives
            // 3103051407, which the INTEGER column of these tables stores as a number.
            session = DateTime.Now.ToString("yyMMddHHmm");
            source = new Source(nameof(InternalDataBase2), "SQLite-Datenbank:");

            var appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData);
            // Directory.CreateDirectory also creates missing parent folders such as TALVEVIA.
            path = System.IO.Path.Combine(appData, "TALVEVIA", appName);
            if (!System.IO.Directory.Exists(path))
                System.IO.Directory.CreateDirectory(path);

            connString = "Data Source=" + System.IO.Path.Combine(path, db);
            // Creation runs only when the file is missing; an existing file is used as is, with no
            // check of its tables.
            if (!System.IO.File.Exists(System.IO.Path.Combine(path, db)))
                CreateDB();

            // The queue and token source are assigned before Task.Run, so LogMessages finds them
            // in place when it starts.
            Logs = new BlockingCollection<SqlLogEntry>();
            CTS = new CancellationTokenSource();
            LogTask = Task.Run(() => LogMessages());
        }

        /// <summary>
        /// Keeps the first instance: a later call returns at once and its appName is ignored.
        /// </summary>
        public static void Initialization(string appName)
        {
            if (Instance != null) return;
            Instance = new InternalDataBase2(appName);
        }
        /// <summary>
        /// The queue built in the constructor has no bound, so TryAdd does not wait; the write
        /// happens later on the background task, so true only means the entry was queued.
        /// </summary>
        public bool Add(IMessage msg)
        {
            // The message brings its own SQL; the writer binds @session to it.
            return Logs.TryAdd(new SqlLogEntry { CommandText = msg.GetMessage() });
        }

        public void DeleteLogEntries(string logsession)
        {
            // The write lock keeps this delete apart from the background writer and from other
            // reads and deletes.
            sqlLock.EnterWriteLock();

            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();

                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // A null or empty session clears the whole logs table.
                        if (string.IsNullOrEmpty(logsession))
                            cmd.CommandText = "DELETE FROM logs;";
                        else
                        {
                            // logsession is an INTEGER column, so SQLite converts bound text such
                            // as "3103051407" to a number before comparing, and the string session
                            // id matches.
                            cmd.CommandText = "DELETE FROM logs WHERE logsession = @Session;";
                            cmd.Parameters.AddWithValue("@Session", logsession);
                        }

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are reported, not rethrown, so the caller cannot tell whether anything
                // was deleted.
                ErrorServer.Input(new ExtendedException(ex));
            }
            finally
            {
                sqlLock.ExitWriteLock();
            }
        }

        public void DeleteTeleData(string logserial)
        {
            sqlLock.EnterWriteLock();

            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();

                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // A null or empty serial clears all of telelogs, including the
                        // 'uninitialized' rows that the read methods hide.
                        if (string.IsNullOrEmpty(logserial))
                            cmd.CommandText = "DELETE FROM telelogs;";
                        else
                        {
                            cmd.CommandText = "DELETE FROM telelogs WHERE logserial = @Serial;";
                            cmd.Parameters.AddWithValue("@Serial", logserial);
                        }

                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
            finally
            {
                sqlLock.ExitWriteLock();
            }
        }

        public System.Collections.Generic.List<string> GetLogSessions()
        {
            System.Collections.Generic.List<string> myData = new System.Collections.Generic.List<string>();
            // Several readers can hold the read lock at once, but they wait while a delete holds
            // the write lock.
            sqlLock.EnterReadLock();

            try
            {
                using (var conn = new SQLiteConnection(connString))
                using (var adp = new SQLiteDataAdapter())
                {
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = $"SELECT DISTINCT logsession FROM logs;";

                        conn.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                                myData.Add(Convert.ToString(reader["logsession"]));
                        }
                    }
                }
                return myData;
            }
            catch(Exception ex)
            {
                // Rows read before the failure stay in myData, so the list returned below may be
                // partial.
                ErrorServer.Input(new ExtendedException(ex));
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
            return myData;
        }

        public System.Collections.Generic.List<string> GetTeleComs()
        {
            System.Collections.Generic.List<string> myData = new System.Collections.Generic.List<string>();
            sqlLock.EnterReadLock();

            try
            {
                using (var conn = new SQLiteConnection(connString))
                using (var adp = new SQLiteDataAdapter())
                {
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        // LIKE without wildcards acts as an equality test that ignores ASCII case,
                        // so 'Uninitialized' rows are left out as well.
                        cmd.CommandText = $"SELECT DISTINCT logserial FROM telelogs WHERE logserial NOT LIKE 'uninitialized';";

                        conn.Open();

                        using (var reader = cmd.ExecuteReader())
                        {
                            while (reader.Read())
                                myData.Add(Convert.ToString(reader["logserial"]));
                        }
                    }
                }
                return myData;
            }
            catch(Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
            return myData;
        }

        public int LogEntriesCountFunction(string filterTerm)
        {
            sqlLock.EnterReadLock();

            try
            {
                int table;
                string query;

                // Same filter as LogEntriesLoadFunction, so the count matches the rows that paging
                // over it can return.
                if (!string.IsNullOrEmpty(filterTerm))
                    query = "SELECT COUNT(*) FROM logs WHERE logsession = @Filter";
                else
                    query = "SELECT COUNT(*) FROM logs;";

                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();

                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = query;

                        if (!string.IsNullOrEmpty(filterTerm))
                            cmd.Parameters.AddWithValue("@Filter", filterTerm);

                        // COUNT(*) comes back as a 64-bit value; it is turned into an int through
                        // its text form, and any parse failure ends in the catch, which returns 0.
                        table = int.Parse(cmd.ExecuteScalar().ToString());
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return 0;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }
        /// <summary>
        /// Returns one page: OFFSET skips row rows and LIMIT caps the page at count, so row 40 with
        /// count 20 gives rows 41 to 60 of the result; in SQLite a negative count means no limit.
        /// </summary>
        public LogEntries LogEntriesLoadFunction(int row, int count, string filterTerm)
        {
            LogEntries dataTable = new LogEntries();
            sqlLock.EnterReadLock();

            try
            {
                string query;

                // The query reads logtime as .NET ticks (100 ns units since year 1). Dividing by
                // 10000000 gives seconds, and subtracting 62135596800, the seconds from year 1 to
                // 1970, gives Unix time. For example 621355968000000000 becomes 0 and is shown as
                // 1970-01-01 00:00:00 UTC.
                if (!string.IsNullOrEmpty(filterTerm))
                    query = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logtype, logtask, logmessage, logsource " +
                        "FROM logs WHERE logsession = @Filter LIMIT @Count OFFSET @Row;";
                else
                    query = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logtype, logtask, logmessage, logsource " +
                        "FROM logs LIMIT @Count OFFSET @Row;";

                using (var conn = new SQLiteConnection(connString))
                using (var adapter = new SQLiteDataAdapter())
                {
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = query;

                        if (!string.IsNullOrEmpty(filterTerm))
                            cmd.Parameters.AddWithValue("@Filter", filterTerm);

                        cmd.Parameters.AddWithValue("@Count", count);
                        cmd.Parameters.AddWithValue("@Row", row);

                        adapter.SelectCommand = cmd;
                        // Fill loads the selected rows into dataTable; on an error the empty or
                        // partly filled table is returned by the catch.
                        adapter.Fill(dataTable);
                    }
                }
                return dataTable;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return dataTable;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }
        
        public int TeleDataCountFunction(string filterTerm)
        {
            sqlLock.EnterReadLock();

            try
            {
                int table;
                string query;

                if (!string.IsNullOrEmpty(filterTerm))
                    query = "SELECT COUNT(*) FROM telelogs WHERE logserial NOT LIKE 'uninitialized' AND logserial = @Filter";
                else
                    query = "SELECT COUNT(*) FROM telelogs WHERE logserial NOT LIKE 'uninitialized';";

                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();

                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = query;

                        if (!string.IsNullOrEmpty(filterTerm))
                            cmd.Parameters.AddWithValue("@Filter", filterTerm);

                        table = int.Parse(cmd.ExecuteScalar().ToString());
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return 0;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }
        /// <summary>
        /// Pages telelogs the way LogEntriesLoadFunction pages logs, with the same tick-to-date
        /// conversion and the same exclusion of 'uninitialized' serials.
        /// </summary>
        public TeleTable TeleDataLoadFunction(int row, int count, string filterTerm)
        {
            TeleTable dataTable = new TeleTable();
            sqlLock.EnterReadLock();

            try
            {
                string query;

                if (!string.IsNullOrEmpty(filterTerm))
                    query = "SELECT strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logport, logserial, direction, logmessage " +
                        "FROM telelogs WHERE logserial NOT LIKE 'uninitialized' AND logserial = @Filter LIMIT @Count OFFSET @Row;";
                else
                    query = "SELECT strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logport, logserial, direction, logmessage " +
                        "FROM telelogs WHERE logserial NOT LIKE 'uninitialized' LIMIT @Count OFFSET @Row;";

                using (var conn = new SQLiteConnection(connString))
                using (var adapter = new SQLiteDataAdapter())
                {
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = query;

                        if (!string.IsNullOrEmpty(filterTerm))
                            cmd.Parameters.AddWithValue("@Filter", filterTerm);

                        cmd.Parameters.AddWithValue("@Count", count);
                        cmd.Parameters.AddWithValue("@Row", row);

                        adapter.SelectCommand = cmd;
                        adapter.Fill(dataTable);
                    }
                }
                return dataTable;
            }
            catch(Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return dataTable;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Called only from the constructor, before the background task is started, and it takes no
        /// sqlLock.
        /// </summary>
        private void CreateDB()
        {
            try
            {
                // CreateFile makes an empty database file; the tables come from the two statements
                // below on a new connection.
                SQLiteConnection.CreateFile(System.IO.Path.Combine(path, db));
                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();
                    // logid INTEGER PRIMARY KEY is the rowid alias, so SQLite numbers rows itself;
                    // logtime is an INTEGER that the queries above read as ticks.
                    var ctTele = "CREATE TABLE telelogs(logid INTEGER PRIMARY KEY ASC, logsession INTEGER NOT NULL, logtime INTEGER NOT NULL, " +
                        "logport TEXT NOT NULL, logserial TEXT NOT NULL, direction TEXT NOT NULL, logmessage TEXT NOT NULL);";
                    var ctLogs = "CREATE TABLE logs(logid INTEGER PRIMARY KEY ASC, logsession INTEGER NOT NULL, logtime INTEGER NOT NULL, " +
                        "logtype TEXT NOT NULL, logtask TEXT NOT NULL, logmessage TEXT NOT NULL, logsource TEXT NOT NULL);";
                    using (var cmd = new SQLiteCommand(conn))
                    {
                        cmd.CommandText = ctTele;
                        cmd.ExecuteNonQuery();
                        cmd.CommandText = ctLogs;
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                // If a CREATE statement fails, the error is only reported; the file already
                // exists, so a later start skips CreateDB.
                ErrorServer.Input(new ExtendedException(ex));
            }
        }
    }
}
