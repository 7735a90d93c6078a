/*
 * Writes serial-line traffic for one port and device serial into daily text files, one line per
 * sent text, read text or ACK/NAK signal. "=>" marks sent data and "<=" marks read data. The file
 * name is rebuilt on every write from today's date, the type and the current serial. A static lock
 * makes writes from all instances take turns, and write failures go to ErrorServer.
 */
namespace Belsator.Logging.Files
{
    using Belsator.Enums;
    using Belsator.Interfaces;
    using Belsator.Utilities;
    using System;

    internal class FileTeleLogger : ITeleLogger
    {
        /// <summary>
        /// Static because each instance has its own InternalFile, whose lock guards only that
        /// instance, so several loggers writing the same daily file still take turns.
        /// </summary>
        private static readonly object WriteLock = new object();
        private readonly InternalFile file;
        private readonly string port;
        private readonly TeleType type;
        private string serial;

        public FileTeleLogger(TeleType type, string port, string serial, ILogSettings settings)
        {
            this.type = type;
            this.port = port;
            this.serial = serial;
            this.file = new InternalFile(settings);
        }

        private string GetFileName()
        {
            DateTime d = DateTime.Today;

            string text = Convert.ToString(d.Year);
            // For example, ATC on 5 March 2024 with serial "A7" gives "20240305_ATC_A7.tel"; REF
            // uses a .txt extension, and a type not listed leaves just the year.
            switch (this.type)
            {
                case TeleType.ATC:
                    text += string.Format("{0:D2}{1:D2}_ATC_{2}.tel", d.Month, d.Day, this.serial);
                    break;

                case TeleType.REF:
                    text += string.Format("{0:D2}{1:D2}_REF_{2}.txt", d.Month, d.Day, this.serial);
                    break;

                case TeleType.Infocus:
                    text += string.Format("{0:D2}{1:D2}_Belsator_{2}.tel", d.Month, d.Day, this.serial);
                    break;
            }
            return text;
        }

        public void LogRead(string message)
        {
            try
            {
                lock (WriteLock)
                    this.file.Write(this.port + " <= " + message, this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void LogSend(string message)
        {
            try
            {
                lock (WriteLock)
                    this.file.Write(this.port + " => " + message, this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        public void LogSignal(bool signal = true)
        {
            try
            {
                // The lock covers the whole if/else, so either the ACK or the NAK line is written
                // under it.
                lock (WriteLock)
                if (signal)
                    this.file.Write(this.port + " <= ACK", this.GetFileName());
                else
                    this.file.Write(this.port + " <= NAK", this.GetFileName());
            }
            catch (Exception e)
            {
                ErrorServer.Input(new ExtendedException(e));
            }
        }

        /// <summary>
        /// GetFileName reads the serial on each call, so later lines go to a file named after the
        /// new serial.
        /// </summary>
        public void UpdateSerial(string serial)
        {
            this.serial = serial;
        }
    }
}
