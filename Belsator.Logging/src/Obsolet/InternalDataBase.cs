/*
 * Stores an application's logs in a local SQLite file, with separate tables for telegram, general
 * and error entries, and serves them back as counts, pages and distinct keys. The constructor
 * creates the folder and schema if needed, then starts a background task that drains a queue fed
 * by Add; each queued message supplies its own SQL text, and the task binds the process-wide
 * session number to it. The query and delete methods run on the callers' threads and share one
 * reader/writer lock with the writer task. Failures are passed to ErrorServer and answered with
 * empty or zero results rather than exceptions. Dispose cancels the writer task.
 */
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging.Utilities;
using Belsator.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Belsator.Logging.Obsolet
{
    /// <summary>
    /// Reached through the static Instance, which Initialization sets once per process; the
    /// constructor is private, so there is no other way to get an object.
    /// </summary>
    public class InternalDataBase : IDisposable
    {
        /// <summary>
        /// Stays null until Initialization runs, and Dispose does not reset it.
        /// </summary>
        public static InternalDataBase Instance { get; private set; }
        /// <summary>
        /// File name inside the per-application folder; both the existence check and the connection
        /// string use it.
        /// </summary>
        private const String db = "data.db";
        private static readonly long session;

        /// <summary>
        /// Each method opens its own short-lived connection from this string instead of keeping one
        /// open.
        /// </summary>
        private readonly String connString;
        /// <summary>
        /// Cancelled only by Dispose, which ends the consuming loop in LogMessages.
        /// </summary>
        private readonly CancellationTokenSource CTS;
        /// <summary>
        /// Runs LogMessages for the object's lifetime; Dispose waits on it for a limited time.
        /// </summary>
        private readonly Task LogTask;
        private readonly String path;
        /// <summary>
        /// Lets count, load and session queries run together while deletes and queued inserts run
        /// alone. The lock is per object, so it covers only threads in this process.
        /// </summary>
        private readonly ReaderWriterLockSlim sqlLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Unbounded queue between Add and the writer task. Dispose sets it to null, so Add must
        /// not be called after Dispose.
        /// </summary>
        private BlockingCollection<IMessage> Logs;
        private Boolean disposedValue;

        /// <summary>
        /// Builds the session number from the local time as two-digit year offset, month, day, hour
        /// and minute, each padded to two digits and concatenated. The result is ten digits that
        /// grow with time, so sessions started later sort higher.
        /// </summary>
        static InternalDataBase()
        {
            var date = DateTime.Now;
            String sessionStr = String.Format("{0:D2}{1:D2}{2:D2}{3:D2}{4:D2}", date.Year - 2000, date.Month, date.Day, date.Hour, date.Minute);
            session = long.Parse(sessionStr);
        }

        /// <summary>
        /// The order matters: the folder must exist before the file check, the schema must be
        /// created before anything writes, and Logs must be assigned before the task that reads it
        /// starts.
        /// </summary>
        private InternalDataBase(String appName)
        {
            // Uses the machine-wide data folder rather than a per-user one.
            var commonAppData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The database lives under CommonApplicationData\TALVEVIA\<appName>, so all users of
            // the machine share one file per application name.
            path = Path.Combine(commonAppData, "TALVEVIA", appName);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            // The file is only named here; SQLite opens it lazily in each method.
            connString = "Data Source=" + Path.Combine(path, db);

            // The schema is created only when the file is missing, so an existing file is used as
            // it is, even if its tables are missing.
            if (!File.Exists(Path.Combine(path, db)))
            {
                CreateDB();
            }

            Logs = new BlockingCollection<IMessage>();
            CTS = new CancellationTokenSource();
            // Started last so LogMessages finds Logs and CTS already assigned.
            LogTask = Task.Run(() => LogMessages());
        }

        /// <summary>
        /// Later calls return without effect, so an appName passed after the first call is ignored.
        /// </summary>
        public static void Initialization(String appName)
        {
            if (Instance != null) //Verhindert, dass sich zwei Tasks gegenseitig alle Daten wegschreiben wollen
            {
                return;
            }
            Instance = new InternalDataBase(appName);
        }

        /// <summary>
        /// Returns at once; the message is written later by LogMessages, and the return value only
        /// shows whether the queue accepted it.
        /// </summary>
        public Boolean Add(IMessage msg) => Logs.TryAdd(msg);

        /// <summary>
        /// Takes the write lock because a delete must not run alongside reads or the writer task.
        /// </summary>
        public void DeleteErrorData(String logsession)
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterWriteLock();
            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    using (var command = new SQLiteCommand(conn))
                    {
                        conn.Open();

                        if (String.IsNullOrEmpty(logsession)) //Löscht alles aus der Tabelle, wenn nichts angegeben ist
                        {
                            command.CommandText = "DELETE FROM errorlogs;";
                        }
                        else //Sonst löscht es nur die ausgewählte Session
                        {
                            command.CommandText = "DELETE FROM errorlogs WHERE logsession = @Session;";
                            // Bound as a parameter, so the session text is never spliced into the
                            // SQL.
                            command.Parameters.AddWithValue("@Session", logsession);
                        }
                        // Failures in opening or executing are reported through ErrorServer and
                        // not passed on, so a caller cannot tell whether rows were removed.
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
            finally
            {
                // EnterWriteLock sits before the try, so this exit only runs once the lock is
                // actually held.
                sqlLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Same pattern as DeleteErrorData, applied to the logs table.
        /// </summary>
        public void DeleteLogData(String logsession)
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterWriteLock();
            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    using (var command = new SQLiteCommand(conn))
                    {
                        conn.Open();

                        if (String.IsNullOrEmpty(logsession)) //Löscht alles aus der Tabelle, wenn nichts angegeben ist
                        {
                            command.CommandText = "DELETE FROM logs;";
                        }
                        else //Sonst löscht es nur die ausgewählte Session
                        {
                            command.CommandText = "DELETE FROM logs WHERE logsession = @Session;";
                            command.Parameters.AddWithValue("@Session", logsession);
                        }
                        command.ExecuteNonQuery();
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

        /// <summary>
        /// Keyed by serial, not by session. Unlike the telegram queries, the delete-all branch also
        /// removes rows whose serial is 'uninitialized'.
        /// </summary>
        public void DeleteTeleData(String logserial)
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterWriteLock();
            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    using (var command = new SQLiteCommand(conn))
                    {
                        conn.Open();

                        if (String.IsNullOrEmpty(logserial)) //Löscht alles aus der Tabelle, wenn nichts angegeben ist
                        {
                            command.CommandText = "DELETE FROM telelogs;";
                        }
                        else //Sonst löscht es nur die ausgewählte Session
                        {
                            command.CommandText = "DELETE FROM telelogs WHERE logserial = @Serial;";
                            command.Parameters.AddWithValue("@Serial", logserial);
                        }
                        command.ExecuteNonQuery();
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

        /// <summary>
        /// Returns 0 both for an empty or unmatched table and for any failure, since the catch also
        /// returns 0; callers use it to size paging against ErrorDataLoadFunction with the same
        /// filter.
        /// </summary>
        public Int32 ErrorDataCountFunction(String filterTerm)
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterReadLock();
            try
            {
                Int32 count;
                String searchString;
                // The filter chooses the SQL text here and whether the parameter is bound further
                // down; both checks must agree, or @Filter would stay unbound.
                if (!String.IsNullOrEmpty(filterTerm))
                {
                    searchString = "SELECT COUNT(*) FROM errorlogs WHERE logsession = @Filter";
                }
                else
                {
                    searchString = "SELECT COUNT(*) FROM errorlogs;";
                }

                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand(conn))
                    {
                        command.CommandText = searchString;
                        if (!String.IsNullOrEmpty(filterTerm))
                        {
                            command.Parameters.AddWithValue("@Filter", filterTerm);
                        }
                        // COUNT(*) always yields one integer row; the value is turned to text and
                        // parsed back into Int32.
                        count = Int32.Parse(command.ExecuteScalar().ToString());
                    }
                }
                return count;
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
        /// Returns one page: row is the zero-based offset and count the page size. For example, row
        /// 40 with count 20 yields result rows 41 to 60; row beyond the end yields an empty table.
        /// </summary>
        public ErrorTable ErrorDataLoadFunction(Int32 row, Int32 count, String filterTerm)
        {
            var table = new ErrorTable();

            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterReadLock();
            try
            {
                String searchString;
                if (!String.IsNullOrEmpty(filterTerm))
                {
                    // logtime is stored as an integer and turned into display text inside the
                    // query by scaling, offsetting and reading it as Unix seconds. The stored
                    // values must use the scale this formula expects.
                    searchString = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logsource, logmessage FROM errorlogs WHERE logsession = @Filter LIMIT @Count OFFSET @Row;";
                }
                else
                {
                    searchString = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logsource, logmessage FROM errorlogs LIMIT @Count OFFSET @Row;";
                }

                using (var conn = new SQLiteConnection(connString))
                {
                    // The command is never opened by hand: Fill opens the closed connection itself
                    // and closes it again when done.
                    using (var adapter = new SQLiteDataAdapter())
                    {
                        using (var command = new SQLiteCommand(conn))
                        {
                            command.CommandText = searchString;
                            if (!String.IsNullOrEmpty(filterTerm))
                            {
                                command.Parameters.AddWithValue("@Filter", filterTerm);
                            }
                            // Bound in both branches because both query texts use @Count and @Row.
                            command.Parameters.AddWithValue("@Count", count);
                            command.Parameters.AddWithValue("@Row", row);

                            adapter.SelectCommand = command;
                            // Fills the table passed in, so its columns must be able to take
                            // logsession, logtime, logsource and logmessage.
                            adapter.Fill(table);
                        }
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                // On failure the caller gets the table as far as Fill got, usually empty, never
                // null.
                return table;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Distinct session values that exist in errorlogs, for example to offer as filter terms
        /// for the error count, load and delete methods.
        /// </summary>
        public List<String> GetErrorSessions()
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            var sessionList = new List<String>();
            sqlLock.EnterReadLock();
            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    using (var adapter = new SQLiteDataAdapter())
                    {
                        using (var command = new SQLiteCommand(conn))
                        {
                            // DISTINCT collapses rows, so each session appears once however many
                            // entries it has.
                            command.CommandText = "SELECT DISTINCT logsession FROM errorlogs;";
                            conn.Open();

                            using (SQLiteDataReader dr = command.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    // logsession is an INTEGER column; Convert.ToString turns it
                                    // into the text form the other methods take as filter.
                                    sessionList.Add(Convert.ToString(dr["logsession"]));
                                }
                            }
                        }
                    }
                }
                return sessionList;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return sessionList;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        public List<String> GetLogSessions()
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            var sessionList = new List<String>();
            sqlLock.EnterReadLock();
            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    using (var adapter = new SQLiteDataAdapter())
                    {
                        using (var command = new SQLiteCommand(conn))
                        {
                            command.CommandText = "SELECT DISTINCT logsession FROM logs;";
                            conn.Open();

                            using (SQLiteDataReader dr = command.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    sessionList.Add(Convert.ToString(dr["logsession"]));
                                }
                            }
                        }
                    }
                }
                return sessionList;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return sessionList;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Distinct serials from telelogs, leaving out the 'uninitialized' placeholder so it is
        /// never offered as a filter.
        /// </summary>
        public List<String> GetTeleComs()
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            var comList = new List<String>();
            sqlLock.EnterReadLock();
            try
            {
                using (var conn = new SQLiteConnection(connString))
                {
                    using (var adapter = new SQLiteDataAdapter())
                    {
                        using (var command = new SQLiteCommand(conn))
                        {
                            // NOT LIKE without wildcards acts as a case-insensitive inequality for
                            // ASCII text in SQLite, so 'Uninitialized' is excluded too.
                            command.CommandText = "SELECT DISTINCT logserial FROM telelogs WHERE logserial NOT LIKE 'uninitialized';";
                            conn.Open();

                            using (SQLiteDataReader dr = command.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    comList.Add(Convert.ToString(dr["logserial"]));
                                }
                            }
                        }
                    }
                }
                return comList;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return comList;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Counts the logs table the same way ErrorDataCountFunction counts errorlogs, with 0 on
        /// empty input or failure.
        /// </summary>
        public Int32 LogDataCountFunction(String filterTerm)
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterReadLock();
            try
            {
                Int32 count;
                String searchString;
                if (!String.IsNullOrEmpty(filterTerm))
                {
                    searchString = "SELECT COUNT(*) FROM logs WHERE logsession = @Filter";
                }
                else
                {
                    searchString = "SELECT COUNT(*) FROM logs;";
                }

                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand(conn))
                    {
                        command.CommandText = searchString;
                        if (!String.IsNullOrEmpty(filterTerm))
                        {
                            command.Parameters.AddWithValue("@Filter", filterTerm);
                        }
                        // ExecuteScalar is read while the connection from the enclosing using is
                        // still open.
                        count = Int32.Parse(command.ExecuteScalar().ToString());
                    }
                }
                return count;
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
        /// Paging counterpart of LogDataCountFunction, with the same offset and limit rules as
        /// ErrorDataLoadFunction, but the third column is logtask.
        /// </summary>
        public LogTable LogDataLoadFunction(Int32 row, Int32 count, String filterTerm)
        {
            var table = new LogTable();

            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterReadLock();
            try
            {
                String searchString;
                if (!String.IsNullOrEmpty(filterTerm))
                {
                    searchString = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logtask, logmessage FROM logs WHERE logsession = @Filter LIMIT @Count OFFSET @Row;";
                }
                else
                {
                    searchString = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logtask, logmessage FROM logs LIMIT @Count OFFSET @Row;";
                }

                using (var conn = new SQLiteConnection(connString))
                {
                    using (var adapter = new SQLiteDataAdapter())
                    {
                        using (var command = new SQLiteCommand(conn))
                        {
                            command.CommandText = searchString;
                            if (!String.IsNullOrEmpty(filterTerm))
                            {
                                command.Parameters.AddWithValue("@Filter", filterTerm);
                            }
                            command.Parameters.AddWithValue("@Count", count);
                            command.Parameters.AddWithValue("@Row", row);

                            adapter.SelectCommand = command;
                            adapter.Fill(table);
                        }
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return table;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Both branches exclude 'uninitialized' serials, so the count matches what
        /// TeleDataLoadFunction can page through with the same filter.
        /// </summary>
        public Int32 TeleDataCountFunction(String filterTerm)
        {
            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterReadLock();
            try
            {
                Int32 count;
                String searchString;
                if (!String.IsNullOrEmpty(filterTerm))
                {
                    // Passing 'uninitialized' as the filter gives 0, because the two conditions
                    // then cannot both hold.
                    searchString = "SELECT COUNT(*) FROM telelogs WHERE logserial NOT LIKE 'uninitialized' AND logserial = @Filter";
                }
                else
                {
                    searchString = "SELECT COUNT(*) FROM telelogs WHERE logserial NOT LIKE 'uninitialized';";
                }

                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand(conn))
                    {
                        command.CommandText = searchString;
                        if (!String.IsNullOrEmpty(filterTerm))
                        {
                            command.Parameters.AddWithValue("@Filter", filterTerm);
                        }
                        count = Int32.Parse(command.ExecuteScalar().ToString());
                    }
                }
                return count;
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
        /// Pages telelogs by serial instead of by session. The columns differ from the other tables
        /// (time, port, serial, direction, message) and logsession is not returned.
        /// </summary>
        public TeleTable TeleDataLoadFunction(Int32 row, Int32 count, String filterTerm)
        {
            var table = new TeleTable();

            //Benötigt um andere Methoden Zugriff auf die Datenbank zu gewähren
            //Das Zulassen, dass mehrere Methoden an der gleichen Datenbank rum pfuschen führt zu Fehlern
            sqlLock.EnterReadLock();
            try
            {
                String searchString;
                if (!String.IsNullOrEmpty(filterTerm))
                {
                    // The same 'uninitialized' exclusion as in the count and GetTeleComs keeps
                    // pages, totals and filter lists consistent.
                    searchString = "SELECT strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logport, logserial, direction, logmessage FROM telelogs WHERE logserial NOT LIKE 'uninitialized' AND logserial = @Filter LIMIT @Count OFFSET @Row;";
                }
                else
                {
                    searchString = "SELECT strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logport, logserial, direction, logmessage FROM telelogs WHERE logserial NOT LIKE 'uninitialized' LIMIT @Count OFFSET @Row;";
                }

                using (var conn = new SQLiteConnection(connString))
                {
                    using (var adapter = new SQLiteDataAdapter())
                    {
                        using (var command = new SQLiteCommand(conn))
                        {
                            command.CommandText = searchString;
                            if (!String.IsNullOrEmpty(filterTerm))
                            {
                                command.Parameters.AddWithValue("@Filter", filterTerm);
                            }
                            command.Parameters.AddWithValue("@Count", count);
                            command.Parameters.AddWithValue("@Row", row);

                            adapter.SelectCommand = command;
                            adapter.Fill(table);
                        }
                    }
                }
                return table;
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
                return table;
            }
            finally
            {
                sqlLock.ExitReadLock();
            }
        }

        #region DataBase

        /// <summary>
        /// Runs only from the constructor, before the writer task exists, so it takes no lock. If
        /// it fails after the file has been created, later starts find the file and skip this step.
        /// </summary>
        private void CreateDB()
        {
            try
            {
                // Creates the empty database file; the tables are added over the connection below.
                SQLiteConnection.CreateFile(Path.Combine(path, db));
                using (var conn = new SQLiteConnection(connString))
                {
                    conn.Open();
                    using (var command = new SQLiteCommand(conn))
                    {
                        //TelegrammTabelle
                        command.CommandText = @"CREATE TABLE telelogs(logid INTEGER PRIMARY KEY ASC, logsession INTEGER NOT NULL, logtime INTEGER NOT NULL, logport TEXT NOT NULL, logserial TEXT NOT NULL, direction TEXT NOT NULL, logmessage TEXT NOT NULL);";
                        // logid is an INTEGER PRIMARY KEY, so SQLite assigns it; inserts from
                        // queued messages need not supply it.
                        command.ExecuteNonQuery();

                        //LogTabelle
                        command.CommandText = @"CREATE TABLE logs(logid INTEGER PRIMARY KEY ASC, logsession INTEGER NOT NULL, logtime INTEGER NOT NULL, logtask TEXT NOT NULL, logmessage TEXT NOT NULL);";
                        command.ExecuteNonQuery();

                        //FehlerlogTabelle
                        command.CommandText = @"CREATE TABLE errorlogs(logid INTEGER PRIMARY KEY ASC, logsession INTEGER NOT NULL, logtime INTEGER NOT NULL, logsource TEXT NOT NULL, logmessage TEXT NOT NULL);";
                        command.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorServer.Input(new ExtendedException(ex));
            }
        }

        #endregion DataBase

        #region Database Logging

        private void LogMessages()
        {
            try
            {
                // The token makes the enumeration throw OperationCanceledException once Dispose
                // cancels; messages still queued at that moment are not written.
                foreach (var msg in Logs.GetConsumingEnumerable(CTS.Token))
                {
                    // Taken for each message, not for the whole loop, so readers can run between
                    // inserts.
                    sqlLock.EnterWriteLock();
                    try
                    {
                        using (var conn = new SQLiteConnection(connString))
                        {
                            using (var command = new SQLiteCommand(conn))
                            {
                                // The message supplies the whole statement; it must use the
                                // @session parameter, or the binding on the next line has no
                                // effect.
                                command.CommandText = msg.GetMessage();
                                // Bound before Open; the parameter is read only when the command
                                // executes.
                                command.Parameters.AddWithValue("@session", session);
                                conn.Open();
                                command.ExecuteNonQuery();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // A failing message is reported and dropped, and the loop goes on with the
                        // next one.
                        ErrorServer.Input(new ExtendedException(ex));
                    }
                    finally
                    {
                        sqlLock.ExitWriteLock();
                    }
                }
            }
            catch (OperationCanceledException) //Exception zu diesem Zeitpunkt kein fehler. Dispose-Operationen werden immer verzögert ausgeführt, damit laufende Operationen beendet werden.
            {
                // Reached on normal shutdown, since cancellation is how Dispose ends the loop; the
                // task then completes without a fault.
                Logger.WriteMessage("Close Database", DeviceDict.FinishDatabaseLog);
            }
        }

        #endregion Database Logging

        #region IDisposable Support

        /// <summary>
        /// Cancels and waits for the writer task, then suppresses finalization; there is no
        /// finalizer that calls Dispose(false).
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// disposedValue makes repeated calls do nothing after the first.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // Cancel comes before Wait so the blocked GetConsumingEnumerable wakes up and
                    // the task can finish.
                    CTS.Cancel();
                    try
                    {
                        // Waits at most 1000 ms. A timeout returns false with no exception and
                        // Dispose goes on; the catch only sees exceptions from a faulted task.
                        LogTask.Wait(1000);
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteWarning("Close Database", ErrorDict.WaitTask, ex.Message);
                    }
                }
                // Done even when disposing is false; after this, Add can no longer reach the
                // queue.
                Logs = null;
                disposedValue = true;
            }
        }
        #endregion IDisposable Support
    }
}
