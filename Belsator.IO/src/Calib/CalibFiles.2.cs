/*
 * Builds one set of per-channel calibration file names for a run and appends measurement lines to
 * text files derived from them. CreateCalibFileNames must run first. Every write method then looks
 * up its base name in mCalibFileNames by a 1-based channel number and adds the text Description()
 * gives for one CalibFileType value, so each channel gets a family of files sharing one base name.
 * Each write opens the file, writes and closes it under a static write lock, so writes from
 * several threads or instances never interleave. Failures are logged and swallowed, and callers
 * get no result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;

using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.IO.Calib
{
    public class CalibFiles
    {
        #region Members
        /// <summary>
        /// Static, so this one lock serializes writes across all CalibFiles instances; only the
        /// write side is ever taken here.
        /// </summary>
        private static readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();

        private readonly int mChannelCnt;
        private readonly string mSerialNumber;
        private readonly IExportSettings settings;
        private readonly Source source;
        /// <summary>
        /// Null until CreateCalibFileNames runs; index i holds the base name of channel i + 1,
        /// without directory or extension.
        /// </summary>
        private List<string> mCalibFileNames;
        #endregion Members

        #region Constructor
        public CalibFiles(string serialNumber, int channelCount, IExportSettings settings)
        {
            mSerialNumber = serialNumber;
            mChannelCnt = channelCount;
            this.settings = settings;

            source = new Source(nameof(CalibFiles), "Kalibrationsdateien:");
        }
        #endregion Constructor

        #region Methods
        /// <summary>
        /// The base name is the year, two-digit month and day, an underscore and the serial number
        /// (yyyyMMdd_SN), then _K&lt;n&gt; and a suffix chosen by ct: ptc gives _ATC, rtc _RTC, man
        /// _MAN and any other value none. A channel count of zero leaves an empty list. Calling it
        /// again replaces the list, so later writes go to the new names.
        /// </summary>
        public void CreateCalibFileNames(CalibType ct)
        {
            DateTime now = DateTime.Now;

            // Convert.ToString adds no padding to the year, while month and day below are padded
            // to two digits.
            string filename = Convert.ToString(now.Year);
            filename += string.Format("{0:D2}{1:D2}_{2}", now.Month, now.Day, mSerialNumber);

            mCalibFileNames = new List<string>();
            string name;
            // One flag for all channels: a single existing file under any channel and any file
            // type marks the whole set.
            var exist = false;
            for (int i = 0; i < mChannelCnt; i++)
            {
                switch (ct)
                {
                    case CalibType.ptc:
                        // D writes the whole channel number: channels 1 to 9 give "K1" to "K9", and
                        // 10 gives "K10".
                        name = filename + string.Format("_K{0:D}_ATC", i + 1);
                        break;
                    case CalibType.rtc:
                        name = filename + string.Format("_K{0:D}_RTC", i + 1);
                        break;
                    case CalibType.man:
                        name = filename + string.Format("_K{0:D}_MAN", i + 1);
                        break;
                    default:
                        name = filename + string.Format("_K{0:D}", i + 1);
                        break;
                }
                mCalibFileNames.Add(name);

                // Checks every CalibFileType value, so a clash with any file of the family counts,
                // not only with the file types written later.
                foreach (CalibFileType file in Enum.GetValues(typeof(CalibFileType)))
                {
                    if (File.Exists(Path.Combine(settings.GetOrUpdateDataPath(), name + file.Description())))
                    {
                        exist = true;
                    }
                }
            }

            // When a clash was found, every name gets _HHmm appended: at 09:30 a name ending
            // _K1_ATC becomes _K1_ATC_0930. All channels are suffixed, not just the clashing ones,
            // so they stay one matching set.
            if (exist)
            {
                for (int i = 0; i < mCalibFileNames.Count; i++)
                {
                    mCalibFileNames[i] += string.Format("_{0:D2}{1:D2}", now.Hour, now.Minute);
                }
            }
        }

        /// <summary>
        /// Appends one line to the channel's cp file, creating it if absent; channel is 1-based. An
        /// unknown channel or a skipped CreateCalibFileNames call throws inside the try and is
        /// logged as a WriteCalib error.
        /// </summary>
        public void WriteCalibPoint2File(int channel, ICalibPoint cp)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.cp.Description()), true))
                {
                    sw.WriteLine("{0:D} {1:D}", cp.Edge, cp.Temp);
                }
            }
            catch (DirectoryNotFoundException)
            {
                // Directory and access problems are both reported as a data path error; every
                // other failure lands in the method-specific error below.
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteCalib);
            }
            finally
            {
                // Released in finally, so a failed write cannot leave the shared lock held and
                // block every later writer.
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Rewrites the cp file with the full point list instead of appending, so the file ends up
        /// holding exactly these points in comparer order.
        /// </summary>
        public void OverrideCalibPoint2File(int channel, List<ICalibPoint> calibPoints)
        {
            // sort calib points
            calibPoints.Sort(new CalibPointComp());

            // The sort above runs before the lock and outside the try. It reorders the caller's
            // list in place, and a null list throws to the caller without being logged.
            locker.EnterWriteLock();
            try
            {
                // No append flag, so an existing file is truncated; an empty list leaves an empty
                // file.
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.cp.Description())))
                {
                    foreach (var cp in calibPoints)
                    {
                        sw.WriteLine("{0:D} {1:D}", cp.Edge, cp.Temp);
                    }
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteCalib);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Appends the reference and measured temperature of a certification point to the zp file,
        /// each with one decimal. No culture is passed, so the decimal separator follows the
        /// current thread culture.
        /// </summary>
        public void WriteCertPoint2File(int channel, ICertPoint cp)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.zp.Description()), true))
                {
                    sw.WriteLine("{0:F1} {1:F1}", cp.RefTemp, cp.Temp);
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteCert);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Appends one line to the el file: temp with three decimals, then each edge as a whole
        /// number, space-separated. An empty list writes the temperature alone.
        /// </summary>
        public void WriteEdges2File(double temp, List<long> edges, int channel)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.el.Description()), true))
                {
                    sw.Write("{0:F3}", temp);
                    foreach (var value in edges)
                    {
                        sw.Write(" {0:D}", value);
                    }
                    sw.WriteLine();
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteEdges);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Appends one spectrum line to the spec file: temperature, edge, integration time, then
        /// the Y value of each point in list order. X values are not written.
        /// </summary>
        public void WriteSpectrum2File(CalibPoint specParam, List<Point> dataSpec, int channel, uint intTime)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.spec.Description()), true))
                {
                    // Temp is held in tenths of a degree: 253 is written as 25.3.
                    sw.Write("{0:F1} {1:D} {2:D}", specParam.Temp / 10.0, specParam.Edge, intTime);
                    foreach (var value in dataSpec)
                    {
                        sw.Write(" {0:D}", value.Y);
                    }
                    sw.WriteLine();
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteSpec);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        public void WriteSpectrumError2File(int channel)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.spec.Description()), true))
                {
                    // Three dashes stand in for temperature, edge and integration time, so a
                    // failed reading still takes one line in the spec file in place of a spectrum.
                    sw.WriteLine("--- --- --- " + ErrorDict.ReadSpectrum);
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteSpec);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Appends to the zls file. refTemp is written with one decimal as given, while each value
        /// in temps is in tenths and divided by 10.0, so 215 becomes 21.5; dividing by 10.0 keeps
        /// the fraction that integer division would drop.
        /// </summary>
        public void WriteTemps2File(double refTemp, List<int> temps, int channel)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.zls.Description()), true))
                {
                    sw.Write("{0:F1}", refTemp);
                    foreach (var value in temps)
                    {
                        sw.Write(" {0:F1}", value / 10.0);
                    }
                    sw.WriteLine();
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteTemps);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Appends to the zl file: temp with three decimals, then each time as a whole number,
        /// space-separated. Failures are logged with the same error text as WriteEdges2File.
        /// </summary>
        public void WriteTimes2File(double temp, List<ushort> times, int channel)
        {
            locker.EnterWriteLock();
            try
            {
                using (StreamWriter sw = new StreamWriter(Path.Combine(settings.GetOrUpdateDataPath(), mCalibFileNames[channel - 1] + CalibFileType.zl.Description()), true))
                {
                    sw.Write("{0:F3}", temp);
                    foreach (var time in times)
                    {
                        // Each ushort is widened to int before formatting, so written values lie
                        // between 0 and 65535.
                        int value = time;
                        sw.Write(" {0:D}", value);
                    }
                    sw.WriteLine();
                }
            }
            catch (DirectoryNotFoundException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.DataPath);
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteEdges);
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }
        #endregion Methods
    }
}
