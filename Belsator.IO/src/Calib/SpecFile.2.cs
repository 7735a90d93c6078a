/*
 * Appends one line of spectrum data per call to a per-day text file in the configured data folder,
 * named from the current date, serial and channel. The write lock serializes writes made through
 * this instance, and any failure during the write is reported as false rather than thrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.IO.Calib
{
    public class SpecFile
    {
        private readonly string channelNum;
        private readonly ReaderWriterLockSlim locker;
        private readonly string serialNum;
        private readonly IExportSettings settings;

        public SpecFile(string serial, int channel, IExportSettings settings)
        {
            serialNum = serial;
            channelNum = channel.ToString();
            this.settings = settings;
            locker = new ReaderWriterLockSlim();
        }

        /// <summary>
        /// Month and day are zero-padded to two digits, so serial "AB" and channel 3 give a name
        /// like yyyyMMdd_AB_3.spt; each new day starts a new file.
        /// </summary>
        public string GetFileName()
        {
            DateTime today = DateTime.Today;

            return Convert.ToString(today.Year) + string.Format("{0:D2}{1:D2}_{2}_{3}.spt", today.Month,
                       today.Day, serialNum, channelNum);
        }

        public bool WriteSpec(CalibPoint param, List<Point> dataSpec, uint intTime)
        {
            var fileName = Path.Combine(settings.DataPath, GetFileName());
            // The file name is built before the lock is taken, so the date is the one at call
            // time.
            locker.EnterWriteLock();
            try
            {
                if (param == null)
                    param = new CalibPoint();

                // Opening with append set to true adds to an existing file or creates it.
                using (var writer = new StreamWriter(fileName, true))
                {
                    // The temperature is divided by ten and shown with one decimal, so a value of
                    // 235 is written as 23.5.
                    writer.Write("{0:F1} {1:D} {2:D}", param.Temp / 10.0, param.Edge, intTime);
                    if (dataSpec != null)
                        foreach (var point in dataSpec)
                        {
                            writer.Write(" {0:D}", point.Y);
                        }
                    else
                        writer.Write(" Error");

                    writer.WriteLine();
                }
            }
            catch (Exception)
            {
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
