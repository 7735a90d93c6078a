/*
 * Writes one device's traffic to its own text file. The file is named from the session, port,
 * device type and serial, and each instance owns a separate InternalFile. Read lines are marked
 * "<=" and sent lines "=>". Write errors are dropped here.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging.Utilities;
using System;

namespace Belsator.Logging.Files
{
    // ATTENTION: Every FileTeleLogger instance is itself responsible
    //            for his underlying data in the underlying file.
    internal class FileTeleLogger : ITeleLogger
    {
        private readonly InternalFile file;
        // each instance of this class has its own file.
        // This approach solves the problem of concurrent writes in a
        // threading environment.

        private string fileName;

        public FileTeleLogger(TeleType type, string port,string serial,string sessionID,string appLogPath)
        {
            this.file = new InternalFile(appLogPath);
            // Only the port's own name goes into the file name ("/dev/ttyUSB0" -> "ttyUSB0").
            port = System.IO.Path.GetFileName(port);
            // Example: session S, port COM3, type ATC and no serial give
            // "log_S_COM3_ATC_unknown.txt".
            switch (type)
            {
                case TeleType.ATC:
                    fileName = string.Format("log_{0}_{1}_ATC", sessionID, port);
                    break;

                case TeleType.REF:
                    fileName += string.Format("log_{0}_{1}_REF", sessionID, port);
                    break;

                case TeleType.Belsator:
                    fileName += string.Format("log_{0}_{1}_Belsator",sessionID,port);
                        break;
            }

            if (string.IsNullOrEmpty(serial))
                fileName += "_unknown";
            else 
                fileName += "_" + serial;

            fileName += ".txt";
        }
        public void LogRead(string message)
        {
            try
            {
                // Incoming data is marked " <= " and outgoing data " => ", after the timestamp
                // that InternalFile adds.
                this.file.Write(" <= " + message, fileName);
            }
            catch { }
        }

        public void LogSend(string message)
        {
            try
            {
                this.file.Write(" => " + message, fileName);
            }
            catch { }
        }

        public void LogSignal(bool signal = true)
        {
            try
            {
                // ACK and NAK are logged as incoming lines.
                if (signal)
                    this.file.Write(" <= ACK", fileName);
                else
                    this.file.Write(" <= NAK", fileName);
            }
            catch { }
        }

        public void UpdateSerial(string serial)
        {
            // Example: "log_S_COM3_ATC_unknown.txt" with serial 123 becomes
            // "log_S_COM3_ATC_123.txt". Later lines go to the new file and earlier lines stay in
            // the old one. Once replaced, further calls find no "unknown" and change nothing.
            this.fileName = this.fileName.Replace("unknown", serial);
        }

    }
}
