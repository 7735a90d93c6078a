/*
 * Stores application log rows and device communication rows in a local SQLite file, and answers
 * count, list, page and delete queries over them. Initialization creates one static instance. Its
 * constructor either creates the file and both tables, or deletes rows whose session text sorts at
 * or below a timestamp string one month back; only then does it start the background writer. Add
 * only queues a command, and the background task runs each queued command while holding the write
 * side of the shared reader-writer lock. The query and delete methods open their own connection
 * under the read side (the deletes under the write side), using WHERE fragments whose placeholders
 * are bound only for non-empty filters. Dispose stops intake, waits briefly for the queue to drain and then cancels the writer.
 */
using Belsator.Logging.Enums;
using Belsator.Logging.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Belsator.Logging.Database;

/// <summary>
/// database logs
/// </summary>
public partial class InternalDataBase2 : IDisposable
{
    /// <summary>
    /// dbName
    /// </summary>
    private const string db = "data2.db";

    /// <summary>
    /// sql Lock
    /// </summary>
    private readonly ReaderWriterLockSlim sqlLock = new ReaderWriterLockSlim();

    /// <summary>
    /// cancellation token source
    /// </summary>
    private readonly CancellationTokenSource CTS;

    /// <summary>
    /// connect string
    /// </summary>
    private readonly string connString;

    /// <summary>
    /// sql logger
    /// </summary>
    private BlockingCollection<SqlLogEntry> Logs;

    /// <summary>
    /// log task
    /// </summary>
    private readonly Task LogTask;

    /// <summary>
    /// session
    /// </summary>
    private readonly string session;

    /// <summary>
    /// disposed value
    /// </summary>
    private bool disposedValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="InternalDataBase2"/> class.
    /// </summary>
    /// <param name="sessionID">session</param>
    /// <param name="applogPath">path</param>
    private InternalDataBase2(string sessionID, string applogPath)
    {
        // LogMessages binds this value as @session on every queued command, so every row written
        // through this instance can carry it; Initialization passes its appName argument here.
        session = sessionID;

        // The folder must exist before the file check and before SQLiteConnection.CreateFile;
        // CreateDirectory also creates any missing parent folders.
        if (!Directory.Exists(applogPath))
            Directory.CreateDirectory(applogPath);

        var path = Path.Combine(applogPath, db);
        // Names the same file as path; every connection in this class opens it through this
        // string.
        connString = "Data Source=" + Path.Combine(applogPath, db);

        // A new file gets its two tables and no cleanup, because it cannot hold old rows yet.
        if (!File.Exists(path))
        {
            CreateDB(path);
        }
        else
        {
            string threshold;
            // The threshold is taken in UTC, one month before now.
            var thresholdDate = DateTime.UtcNow;
            thresholdDate = thresholdDate.AddMonths(-1);
            // The fixed-width digits, with the date before the time, make text order match time
            // order, because FreeDBEntries compares this string against logsession as text.
            threshold = thresholdDate.ToString("yyyyMMdd_HHmmss");

            // Cleanup runs before the queue and the writer task exist, so no queued write from
            // this instance can run during it.
            FreeDBEntries(threshold);
        }

        // The queue has no bound, and by default it hands entries out first in, first out, so rows
        // are written in the order Add accepted them.
        Logs = new BlockingCollection<SqlLogEntry>();
        CTS = new CancellationTokenSource();
        // The task keeps running until the queue is completed and empty, or until CTS is cancelled
        // in Dispose.
        LogTask = Task.Run(() => LogMessages());
    }

    /// <summary>
    /// gets internalDataBase2
    /// </summary>
    public static InternalDataBase2 Instance { get; private set; }

    /// <summary>
    /// initializes database
    /// </summary>
    /// <param name="appName">name</param>
    /// <param name="appLogPath">path</param>
    public static void Initialization(string appName, string appLogPath)
    {
        // Later calls are ignored even with other arguments, so the first session value and folder
        // stay in effect for the whole process.
        if (Instance != null) return;
        Instance = new InternalDataBase2(appName, appLogPath);
    }

    /// <summary>
    /// tries to add item
    /// </summary>
    /// <param name="commandText">command</param>
    /// <param name="parameters">parameters</param>
    public bool Add(string commandText, Dictionary<string, object> parameters)
    {
        // Nothing is written here: LogMessages runs CommandText later on the background task and
        // adds @session and @logtime itself, so the command may use both without putting them in
        // parameters. Because the queue has no bound, this call never waits, and true means queued
        // rather than stored.
        return Logs.TryAdd(new SqlLogEntry
        {
            CommandText = commandText,
            Parameters = parameters
        });
    }

    /// <summary>
    /// gets log levels
    /// </summary>
    /// <returns>list</returns>
    public List<string> GetLogLevels()
    {
        var levels = new List<string>();
        // The read side lets several queries run at once, but waits while LogMessages holds the
        // write side for an entry.
        sqlLock.EnterReadLock();
        try
        {
            using (var conn = new SQLiteConnection(connString))
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    using (SQLiteCommand selectCommand = new SQLiteCommand(conn))
                    {
                        selectCommand.CommandText = "SELECT DISTINCT loglevel FROM logs;";

                        conn.Open();
                        using (var reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                // One list item per distinct level text, in the order SQLite
                                // returns them.
                                levels.Add(Convert.ToString(reader["loglevel"]));
                            }
                        }
                    }
                }
            }

            return levels;
        }
        catch (Exception ex)
        {
            // Any failure is logged and the values read so far are returned, so callers get a
            // possibly partial or empty list instead of an exception.
            ErrorServer.LogMessage(ex.ToString());
            return levels;
        }
        finally
        {
            // Runs on every path, so the read lock is always released, including after errors.
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// gets sessions
    /// </summary>
    /// <param name="table">table name</param>
    /// <returns>list</returns>
    public List<string> GetSessions(string table)
    {
        var sessions = new List<string>();
        sqlLock.EnterReadLock();
        try
        {
            // A table name cannot be bound as a parameter, so it is checked against the two known
            // tables before being joined into the SQL text. Any other name returns an empty list
            // without opening the database, and the finally block still releases the lock.
            if (!string.Equals(table, "logs", StringComparison.OrdinalIgnoreCase) && !string.Equals(table, "telelogs", StringComparison.OrdinalIgnoreCase))
            {
                return sessions;
            }

            using (var conn = new SQLiteConnection(connString))
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    using (SQLiteCommand selectCommand = new SQLiteCommand(conn))
                    {
                        // The check ignores case, so a name such as "Logs" is joined as given;
                        // SQLite matches table names without regard to case, so it still resolves.
                        selectCommand.CommandText = "SELECT DISTINCT logsession FROM " + table;

                        conn.Open();
                        using (var reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                sessions.Add(Convert.ToString(reader["logsession"]));
                            }
                        }
                    }
                }
            }

            return sessions;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            return sessions;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// gets teleports
    /// </summary>
    /// <returns>list</returns>
    public List<string> GetTelePorts()
    {
        var ports = new List<string>();
        sqlLock.EnterReadLock();
        try
        {
            using (var conn = new SQLiteConnection(connString))
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    using (SQLiteCommand selectCommand = new SQLiteCommand(conn))
                    {
                        // Lists ports across all sessions in telelogs, not just the current
                        // session.
                        selectCommand.CommandText = "SELECT DISTINCT logport FROM telelogs;";

                        conn.Open();
                        using (var reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                ports.Add(Convert.ToString(reader["logport"]));
                            }
                        }
                    }
                }
            }

            return ports;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            return ports;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// gets serials
    /// </summary>
    /// <returns>list</returns>
    public List<string> GetTeleSerials()
    {
        var serials = new List<string>();
        sqlLock.EnterReadLock();
        try
        {
            using (var conn = new SQLiteConnection(connString))
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    using (SQLiteCommand selectCommand = new SQLiteCommand(conn))
                    {
                        // A LIKE pattern without % or _ matches the whole text only, and SQLite's
                        // LIKE ignores ASCII case by default, so exactly that serial text is left
                        // out in any casing.
                        selectCommand.CommandText = "SELECT DISTINCT logserial FROM telelogs WHERE logserial NOT LIKE 'uninitialized';";

                        conn.Open();
                        using (var reader = selectCommand.ExecuteReader())
                        {
                            while (reader.Read())
                            {
                                serials.Add(Convert.ToString(reader["logserial"]));
                            }
                        }
                    }
                }
            }

            return serials;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            return serials;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// logentriesloadFunc
    /// </summary>
    /// <param name="sessionFilter">session</param>
    /// <param name="levelFilter">level</param>
    /// <returns>count of entries</returns>
    public int LogEntriesCountFunction(string sessionFilter, string levelFilter)
    {
        // The filter text is built before the lock is taken; it is empty when both filters are
        // null or empty.
        string sql = GetLogEntriesFilter(sessionFilter, levelFilter);

        sqlLock.EnterReadLock();
        try
        {
            var c = 0;

            string statement;
            if (!string.IsNullOrEmpty(sql))
            {
                // Example: session "S" with no level gives "SELECT COUNT(*) FROM logs WHERE
                // logsession = @sessionFilter;".
                statement = "SELECT COUNT(*) FROM logs" + sql + ";";
            }
            else
            {
                statement = "SELECT COUNT(*) FROM logs;";
            }

            using (var conn = new SQLiteConnection(connString))
            {
                conn.Open();
                using (var command = new SQLiteCommand(conn))
                {
                    command.CommandText = statement;
                    // A parameter is added only for a non-empty filter, which matches exactly the
                    // placeholders GetLogEntriesFilter wrote into the statement.
                    AddFilterParameter(command, "@sessionFilter", sessionFilter);
                    AddFilterParameter(command, "@levelFilter", levelFilter);

                    // COUNT(*) returns a 64-bit integer; its text is parsed to int.
                    c = int.Parse(command.ExecuteScalar().ToString());
                }
            }

            return c;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            // Failure returns 0, the same value as an empty or unmatched table.
            return 0;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// entries delete func
    /// </summary>
    /// <param name="sessionFilter">session</param>
    /// <param name="levelFilter">level</param>
    /// <returns>count</returns>
    public int LogEntriesDeleteFunction(string sessionFilter, string levelFilter)
    {
        string sql = GetLogEntriesFilter(sessionFilter, levelFilter);

        // The delete runs under the write side, so no other delete, query or write overlaps it.
        sqlLock.EnterWriteLock();
        try
        {
            var c = 0;

            string statement;
            if (!string.IsNullOrEmpty(sql))
            {
                statement = "DELETE FROM logs" + sql + ";";
            }
            else
            {
                // With both filters empty, every row in logs is deleted.
                statement = "DELETE FROM logs;";
            }

            using (var conn = new SQLiteConnection(connString))
            {
                conn.Open();
                using (var command = new SQLiteCommand(conn))
                {
                    command.CommandText = statement;
                    AddFilterParameter(command, "@sessionFilter", sessionFilter);
                    AddFilterParameter(command, "@levelFilter", levelFilter);

                    // ExecuteNonQuery returns the number of rows the DELETE removed.
                    c = command.ExecuteNonQuery();
                }
            }
            return c;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            // Returning -1 tells a failure apart from a delete that matched no rows.
            return -1;
        }
        finally
        {
            sqlLock.ExitWriteLock();
        }
    }

    /// <summary>
    /// logentriesloadfunc
    /// </summary>
    /// <param name="row">row</param>
    /// <param name="count">count</param>
    /// <param name="sessionFilter">session</param>
    /// <param name="levelFilter">level</param>
    /// <returns>table</returns>
    public LogTable LogEntriesLoadFunction(int row, int count, string sessionFilter, string levelFilter)
    {
        string sql = GetLogEntriesFilter(sessionFilter, levelFilter);
        // LogTable is filled by a DataAdapter, so it is a DataTable whose columns come from the
        // SELECT aliases.
        var tb = new LogTable();

        sqlLock.EnterReadLock();
        try
        {
            string statement;
            if (!string.IsNullOrEmpty(sql))
            {
                // logtime holds .NET ticks, which are 100 ns units counted from year 1. Dividing
                // by 10000000 gives seconds, and subtracting 62135596800, the number of seconds
                // from year 1 to the Unix epoch, gives Unix seconds; 'unixepoch' then formats
                // these as UTC text. For example, 621355968000000000 ticks gives 62135596800
                // seconds, which gives 0, the epoch itself.
                statement = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, loglevel, logmessage FROM logs" + sql + " LIMIT @Count OFFSET @Row;";
            }
            else
            {
                statement = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, loglevel, logmessage FROM logs LIMIT @Count OFFSET @Row;";
            }

            using (var conn = new SQLiteConnection(connString))
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    using (SQLiteCommand selectCommand = new SQLiteCommand(conn))
                    {
                        selectCommand.CommandText = statement;
                        // Row is the number of matching rows to skip and Count is the page size,
                        // so row 40 with count 20 returns the 41st to 60th matching rows.
                        selectCommand.Parameters.AddWithValue("@Count", count);
                        selectCommand.Parameters.AddWithValue("@Row", row);
                        AddFilterParameter(selectCommand, "@sessionFilter", sessionFilter);
                        AddFilterParameter(selectCommand, "@levelFilter", levelFilter);

                        adapter.SelectCommand = selectCommand;

                        // Fill opens and closes the connection itself, which is why conn.Open is
                        // not called in this method.
                        adapter.Fill(tb);
                    }
                }
            }

            return tb;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            // On failure the table is returned with whatever rows were filled before the error,
            // possibly none.
            return tb;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// telelogs count function
    /// </summary>
    /// <param name="sessionFilter">session</param>
    /// <param name="typeFilter">type</param>
    /// <param name="taskFilter">task</param>
    /// <returns>count</returns>
    public int TeleDataCountFunction(string sessionFilter, string typeFilter, string taskFilter)
    {
        // append is true because the count statement has its own WHERE clause on logserial, so
        // the fragment must begin with AND.
        string sql = GetTeleDataFilter(true, sessionFilter, typeFilter, taskFilter);

        sqlLock.EnterReadLock();
        try
        {
            var c = 0;


            string statement;
            if (!string.IsNullOrEmpty(sql))
            {
                statement = "SELECT COUNT(*) FROM telelogs WHERE logserial NOT LIKE 'uninitialized'" + sql + ";";
            }
            else
            {
                statement = "SELECT COUNT(*) FROM telelogs WHERE logserial NOT LIKE 'uninitialized';";
            }

            using (var conn = new SQLiteConnection(connString))
            {
                conn.Open();
                using (var command = new SQLiteCommand(conn))
                {
                    command.CommandText = statement;
                    AddFilterParameter(command, "@sessionFilter", sessionFilter);
                    // typeFilter is bound as @serialFilter and taskFilter as @portFilter, in the
                    // same order in which GetTeleDataFilter takes them as serialFilter and
                    // portFilter.
                    AddFilterParameter(command, "@serialFilter", typeFilter);
                    AddFilterParameter(command, "@portFilter", taskFilter);

                    // The COUNT(*) result is parsed to int the same way as in
                    // LogEntriesCountFunction.
                    c = int.Parse(command.ExecuteScalar().ToString());
                }
            }

            return c;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            // Failure returns 0, the same as a count with no matches.
            return 0;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// teledelentriesfunc
    /// </summary>
    /// <param name="sessionFilter">session</param>
    /// <param name="typeFilter">type</param>
    /// <param name="taskFilter">task</param>
    /// <returns>count</returns>
    public int TeleDataDeleteFunction(string sessionFilter, string typeFilter, string taskFilter)
    {
        string sql = GetTeleDataFilter(false, sessionFilter, typeFilter, taskFilter);

        sqlLock.EnterWriteLock();
        try
        {
            var c = 0;


            string statement;
            if (!string.IsNullOrEmpty(sql))
            {
                statement = "DELETE FROM telelogs" + sql + ";";
            }
            else
            {
                // With all three filters empty, every telelogs row is deleted.
                statement = "DELETE FROM telelogs;";
            }

            using (var conn = new SQLiteConnection(connString))
            {
                conn.Open();
                using (var command = new SQLiteCommand(conn))
                {
                    command.CommandText = statement;
                    AddFilterParameter(command, "@sessionFilter", sessionFilter);
                    AddFilterParameter(command, "@serialFilter", typeFilter);
                    AddFilterParameter(command, "@portFilter", taskFilter);

                    // ExecuteNonQuery returns the number of rows deleted.
                    c = command.ExecuteNonQuery();
                }
            }

            return c;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            // Returning -1 marks a failure, as distinct from zero rows deleted.
            return -1;
        }
        finally
        {
            sqlLock.ExitWriteLock();
        }
    }

    /// <summary>
    /// tordload
    /// </summary>
    /// <param name="row">row</param>
    /// <param name="count">count</param>
    /// <param name="sessionFilter">session</param>
    /// <param name="typeFilter">type</param>
    /// <param name="taskFilter">task</param>
    /// <returns>table</returns>
    public TeleTable TeleDataLoadFunction(int row, int count, string sessionFilter, string typeFilter, string taskFilter)
    {
        // append is true because the statement already has its own WHERE clause on logserial, so
        // the filter fragment must begin with AND to extend that condition.
        string sql = GetTeleDataFilter(true, sessionFilter, typeFilter, taskFilter);
        var tb = new TeleTable();

        sqlLock.EnterReadLock();
        try
        {
            string statement;
            if (!string.IsNullOrEmpty(sql))
            {
                // Example: serial "X" only gives "... WHERE logserial NOT LIKE 'uninitialized' AND
                // logserial = @serialFilter LIMIT @Count OFFSET @Row;".
                statement = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logport, logserial, direction, logmessage FROM telelogs WHERE logserial NOT LIKE 'uninitialized'" + sql + " LIMIT @Count OFFSET @Row;";
            }
            else
            {
                statement = "SELECT logsession, strftime('%Y-%m-%d %H:%M:%S', logtime / 10000000 - 62135596800, 'unixepoch') as logtime, logport, logserial, direction, logmessage FROM telelogs WHERE logserial NOT LIKE 'uninitialized' LIMIT @Count OFFSET @Row;";
            }

            using (var conn = new SQLiteConnection(connString))
            {
                using (SQLiteDataAdapter adapter = new SQLiteDataAdapter())
                {
                    using (SQLiteCommand selectCommand = new SQLiteCommand(conn))
                    {
                        selectCommand.CommandText = statement;
                        selectCommand.Parameters.AddWithValue("@Count", count);
                        selectCommand.Parameters.AddWithValue("@Row", row);
                        AddFilterParameter(selectCommand, "@sessionFilter", sessionFilter);
                        AddFilterParameter(selectCommand, "@serialFilter", typeFilter);
                        AddFilterParameter(selectCommand, "@portFilter", taskFilter);

                        adapter.SelectCommand = selectCommand;

                        // Fill opens the connection itself and adds one TeleTable row per result
                        // row, with columns named by the SELECT aliases.
                        adapter.Fill(tb);
                    }
                }
            }

            return tb;
        }
        catch (Exception ex)
        {
            ErrorServer.LogMessage(ex.ToString());
            // On failure the table is returned with whatever rows were filled before the error.
            return tb;
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// creates databse file
    /// </summary>
    /// <param name="dbPath">path</param>
    private void CreateDB(string dbPath)
    {
        try
        {
            // Creates an empty file at dbPath, which is the file connString names, so the
            // connection below opens it.
            SQLiteConnection.CreateFile(dbPath);

            using (var conn = new SQLiteConnection(connString))
            {
                // No lock is taken here; this runs only from the constructor, before the writer
                // task exists.
                conn.Open();

                using (var command = new SQLiteCommand(conn))
                {
                    // logid INTEGER PRIMARY KEY is SQLite's rowid alias, filled automatically when
                    // an insert leaves it out. logtime holds the ticks that LogMessages binds as
                    // @logtime.
                    command.CommandText = "CREATE TABLE telelogs(logid INTEGER PRIMARY KEY ASC, logsession TEXT NOT NULL, logtime INTEGER NOT NULL, logport TEXT NOT NULL, logtype TEXT NOT NULL, logserial TEXT NOT NULL, direction TEXT NOT NULL, logmessage TEXT NOT NULL);";
                    command.ExecuteNonQuery();

                    command.CommandText = "CREATE TABLE logs(logid INTEGER PRIMARY KEY ASC, logsession TEXT NOT NULL, logtime INTEGER NOT NULL, loglevel TEXT NOT NULL, logmessage TEXT NOT NULL);";
                    command.ExecuteNonQuery();
                }
            }
        }
        catch (Exception ex)
        {
            // A failure is only logged and the constructor still starts the writer. After that,
            // statements against the missing tables fail and are logged one call at a time.
            ErrorServer.LogMessage(ex.ToString());
        }
    }

    /// <summary>
    /// frees entries
    /// </summary>
    /// <param name="sessionThreshold">treshold</param>
    private void FreeDBEntries(string sessionThreshold)
    {
        sqlLock.EnterReadLock();
        try
        {
            using (var conn = new SQLiteConnection(connString))
            {
                conn.Open();

                using (var command = new SQLiteCommand(conn))
                {
                    // Both sides are TEXT, so a row is deleted when its logsession compares at or
                    // before the threshold string character by character.
                    command.CommandText = "DELETE FROM logs WHERE logsession <= @threshold;";
                    command.Parameters.AddWithValue("@threshold", sessionThreshold);
                    command.ExecuteNonQuery();

                    command.CommandText = "DELETE FROM telelogs WHERE logsession <= @threshold;";
                    // The second statement reuses the parameter that the first one added, setting
                    // its value again instead of adding a duplicate.
                    command.Parameters["@threshold"].Value = sessionThreshold;
                    command.ExecuteNonQuery();
                }
            }
        }
        catch (Exception ex)
        {
            // If the first DELETE throws, the telelogs cleanup is skipped and only the error is
            // logged.
            ErrorServer.LogMessage(ex.ToString());
        }
        finally
        {
            sqlLock.ExitReadLock();
        }
    }

    /// <summary>
    /// gets sql command
    /// </summary>
    /// <param name="sessionFilter">session filter</param>
    /// <param name="levelFilter">level filter</param>
    /// <returns>command</returns>
    private string GetLogEntriesFilter(string sessionFilter, string levelFilter)
    {
        // Null and empty are treated alike; an empty result makes callers use their unfiltered
        // statement.
        if (string.IsNullOrEmpty(sessionFilter) && string.IsNullOrEmpty(levelFilter))
        {
            return string.Empty;
        }

        var c = new List<string>();
        if (!string.IsNullOrEmpty(sessionFilter))
        {
            c.Add("logsession = @sessionFilter");
        }

        if (!string.IsNullOrEmpty(levelFilter))
        {
            c.Add("loglevel = @levelFilter");
        }

        // Example: session "S" and level "Error" give " WHERE logsession = @sessionFilter AND
        // loglevel = @levelFilter"; the leading space lets callers append it directly after the
        // table name.
        return " WHERE " + string.Join(" AND ", c);
    }

    /// <summary>
    /// logentriesloadFilter
    /// </summary>
    /// <param name="append">append</param>
    /// <param name="sessionFilter">session</param>
    /// <param name="serialFilter">serial</param>
    /// <param name="portFilter">port</param>
    /// <returns>string</returns>
    private string GetTeleDataFilter(bool append, string sessionFilter, string serialFilter, string portFilter)
    {
        string sql = string.Empty;
        var newline = false;
        // An empty result makes callers use their unfiltered statement.
        if (string.IsNullOrEmpty(sessionFilter) && string.IsNullOrEmpty(serialFilter) && string.IsNullOrEmpty(portFilter))
        {
            return sql;
        }

        // The connector depends on whether the calling statement already has a WHERE clause of its
        // own.
        if (append)
        {
            sql = " AND ";
        }
        else
        {
            sql = " WHERE ";
        }

        if (!string.IsNullOrEmpty(sessionFilter))
        {
            sql += "logsession = @sessionFilter";
            // newline records that one condition has already been written, so the next condition
            // is preceded by AND.
            newline = true;
        }

        if (!string.IsNullOrEmpty(serialFilter))
        {
            if (newline)
            {
                sql += " AND ";
            }

            sql += "logserial = @serialFilter";
            newline = true;
        }

        if (!string.IsNullOrEmpty(portFilter))
        {
            if (newline)
            {
                sql += " AND ";
            }

            // This is the last condition, so newline is not updated afterwards.
            sql += "logport = @portFilter";
        }

        // Example: append false with session "S" and port "P" gives " WHERE logsession =
        // @sessionFilter AND logport = @portFilter".
        return sql;
    }

    /// <summary>
    /// adds a filter parameter when the filter is set
    /// </summary>
    /// <param name="command">command</param>
    /// <param name="name">parameter name</param>
    /// <param name="value">filter value</param>
    private static void AddFilterParameter(SQLiteCommand command, string name, string value)
    {
        // Skipping null or empty values keeps the bound parameters in step with the filter
        // builders, which also leave out the clause for those values.
        if (!string.IsNullOrEmpty(value))
        {
            command.Parameters.AddWithValue(name, value);
        }
    }

    /// <summary>
    /// logs message
    /// </summary>
    private void LogMessages()
    {
        try
        {
            // Blocks until an entry arrives, ends once CompleteAdding has been called and the
            // queue is empty, and throws OperationCanceledException after CTS is cancelled; the
            // outer catch ends the task quietly in that case.
            foreach (var e in Logs.GetConsumingEnumerable(CTS.Token))
            {
                // The write side waits for all running queries and deletes to finish and blocks
                // new ones, one entry at a time.
                sqlLock.EnterWriteLock();
                try
                {
                    // The time is taken when the entry is written, not when Add queued it.
                    DateTime time = DateTime.UtcNow;

                    using (var conn = new SQLiteConnection(connString))
                    {
                        using (var command = new SQLiteCommand(e.CommandText, conn))
                        {
                            // Added before the entry's own parameters, so every queued command can
                            // refer to @session and @logtime.
                            command.Parameters.AddWithValue("@session", session);
                            command.Parameters.AddWithValue("@logtime", time.Ticks);

                            // Null parameters are allowed; the command then gets only the two
                            // values above.
                            if (e.Parameters != null)
                            {
                                foreach (var p in e.Parameters)
                                {
                                    command.Parameters.AddWithValue(p.Key, p.Value);
                                }
                            }

                            conn.Open();
                            command.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing entry is logged and dropped, and the loop goes on with the next
                    // entry.
                    ErrorServer.LogMessage(ex.ToString());
                }
                finally
                {
                    // Released even after a failure, so readers are not left waiting.
                    sqlLock.ExitWriteLock();
                }
            }
        }
        catch (OperationCanceledException) { }
    }

    /// <summary>
    /// Dispose
    /// </summary>
    public void Dispose()
    {
        // Finalization is suppressed because all cleanup has already run in Dispose(true).
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// disposes
    /// </summary>
    /// <param name="disposing">disposing</param>
    protected virtual void Dispose(bool disposing)
    {
        // The flag makes a second Dispose call do nothing.
        if (!disposedValue)
        {
            if (disposing)
            {
                // Stops intake and lets the consuming loop end once the remaining entries are
                // written.
                Logs.CompleteAdding();
                // Waits at most 3000 ms for the writer. Entries still queued after that are not
                // written, because the cancel below ends the consuming loop.
                try { LogTask.Wait(3000); }
                catch (Exception ex) { ErrorServer.LogMessage($"[Dispose/Flush] {ex}"); }
                CTS.Cancel();
            }

            // Runs whether or not disposing is true, after the writer has been told to stop.
            Logs = null;

            disposedValue = true;
        }
    }
}
