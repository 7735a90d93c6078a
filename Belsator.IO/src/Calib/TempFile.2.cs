/*
 * Appends a set-point, measured and reference temperature line to a per-day .temp file named by
 * model and serial, under an instance write lock.
 */
using System;
using System.IO;
using System.Threading;
using Belsator.Interfaces;

namespace Belsator.IO.Calib
{
    public class TempFile
    {
        private readonly ReaderWriterLockSlim locker;
        private readonly string model;
        private readonly string serial;
        private readonly IExportSettings settings;

        public TempFile(string model, string serial, IExportSettings settings)
        {
            this.model = model;
            this.serial = serial;
            this.settings = settings;
            locker = new ReaderWriterLockSlim();
        }

        public string GetFileName()
        {
            DateTime today = DateTime.Today;

            // Yields names like yyyyMMdd_model_serial.temp, with month and day padded to two
            // digits.
            return Convert.ToString(today.Year) + string.Format("{0:D2}{1:D2}_{2}_{3}.temp", today.Month,
                       today.Day, model, serial);
        }

        public bool WriteTemp(double soll, float ist, double reft)
        {
            var fileName = Path.Combine(settings.DataPath, GetFileName());
            locker.EnterWriteLock();
            try
            {
                using (var writer = new StreamWriter(fileName, true))
                {
                    // All three values are written with two decimals, one line per call.
                    writer.WriteLine("Soll: {0:F2} Ist: {1:F2} Ref: {2:F2}", soll, ist, reft);
                }
            }
            catch (Exception)
            {
                // Any exception while opening or writing is turned into false; the finally block
                // still releases the lock.
                return false;
            }
            finally
            {
                locker.ExitWriteLock();
            }

            return true;
        }
    }
}
