/*
 * Writes calibration data for a multi-channel device to text files in the calibration data folder,
 * with one file per channel and per kind of data. CreateCalibFileNames must run first: it builds
 * one base name per channel, and every write method adds the extension for its kind of data. The
 * channel numbers passed to the write methods are one-based indexes into that list. All instances
 * share one static lock, so writes are serialized across the whole process. Each write opens the
 * file, writes a line and closes it; errors are logged and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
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
		/// <summary>
		/// Static, so two CalibFiles objects for different devices also wait on each other. The
		/// write lock is taken before each try, so the finally block only releases a lock that was
		/// actually entered.
		/// </summary>
		private static readonly ReaderWriterLockSlim locker = new ReaderWriterLockSlim();

		private readonly int mChannelCnt;

		private readonly string mSerialNumber;

		private readonly ICalibSettings settings;

		/// <summary>
		/// Stays null until CreateCalibFileNames runs. Until then, every write fails inside its
		/// try, and the error is only logged.
		/// </summary>
		private List<string> mCalibFileNames;

		public CalibFiles(
			string serialNumber,
			int channelCount,
			ICalibSettings settings
		)
		{
			mSerialNumber = serialNumber;
			mChannelCnt = channelCount;
			this.settings = settings;
		}

		public void CreateCalibFileNames(CalibType ct)
		{
			var now = DateTime.Now;
			var now2 = Convert.ToString(now.Year);
			// The base name has the pattern yyyyMMdd_<serial>, built from the current year, month
			// and day.
			now2 += string.Format("{0:D2}{1:D2}_{2}", now.Month, now.Day, mSerialNumber);
			mCalibFileNames = new List<string>();
			var flag = false;
			for (var i = 0; i < mChannelCnt; i++)
			{
				string fileName;
				switch (ct)
				{
					case CalibType.ATC:
						// For the first channel this gives yyyyMMdd_<serial>_K1_ATC.
						fileName = now2 + $"_K{i + 1}_ATC";
						break;
					case CalibType.RTC:
						fileName = now2 + $"_K{i + 1}_RTC";
						break;
					case CalibType.MAN:
						fileName = now2 + $"_K{i + 1}_MAN";
						break;
					default:
						fileName = now2 + $"_K{i + 1}";
						break;
				}

				mCalibFileNames.Add(fileName);
				// Checks every file kind for this channel. If any one file already exists, the
				// suffix below is added to the names of all channels.
				foreach (CalibFileType calibFileType in Enum.GetValues(typeof(CalibFileType)))
				{
					if (File.Exists(Path.Combine(settings.GetOrUpdateCalibrationDataPath(), string.Concat(fileName, calibFileType.Description()))))
					{
						flag = true;
					}
				}
			}

			if (!flag)
			{
				return;
			}

			for (var j = 0; j < mCalibFileNames.Count; j++)
			{
				var list = mCalibFileNames;
				var index = j;
				// Appends _HHmm, so a run on the same day as earlier files gets new names for
				// every channel, not just the clashing one.
				list[index] += string.Format("_{0:D2}{1:D2}", now.Hour, now.Minute);
			}
		}

		/// <summary>
		/// Appends one "edge temp" line to the channel's calibration file.
		/// </summary>
		public void WriteCalibPoint2File(int channel, ICalibPoint cp)
		{
			locker.EnterWriteLock();
			try
			{
				using (var streamWriter =
					   new StreamWriter(
						   Path.Combine(settings.GetOrUpdateCalibrationDataPath(), mCalibFileNames[channel - 1] + CalibFileType.CalFile.Description()),
						   true
					   ))
				{
					streamWriter.WriteLine("{0:D} {1:D}", cp.Edge, cp.Temp);
				}
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}

		/// <summary>
		/// Rewrites the whole calibration file from the given points, in the order set by
		/// CalibPointComp.
		/// </summary>
		public void OverrideCalibPoint2File(int channel, List<ICalibPoint> calibPoints)
		{
			// Sorts the caller's list in place, before the lock is taken, so the caller sees the
			// new order.
			calibPoints.Sort(new CalibPointComp());
			locker.EnterWriteLock();
			try
			{
				// Without the append flag the file is truncated, so its earlier points are lost.
				using (var streamWriter =
					   new StreamWriter(
						   Path.Combine(settings.GetOrUpdateCalibrationDataPath(), mCalibFileNames[channel - 1] + CalibFileType.CalFile.Description())
					   ))
				{
					foreach (var calibPoint in calibPoints)
					{
						streamWriter.WriteLine("{0:D} {1:D}", calibPoint.Edge, calibPoint.Temp);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.WriteError(ex);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}

		public void WriteCertPoint2File(int channel, ICertPoint cp)
		{
			locker.EnterWriteLock();
			try
			{
				using (var streamWriter =
					new StreamWriter(
						Path.Combine(settings.GetOrUpdateCalibrationDataPath(), mCalibFileNames[channel - 1] + CalibFileType.CertFile.Description()),
						true
					))
				{
					// Both temperatures are written with one decimal, for example "100.0 99.8".
					streamWriter.WriteLine("{0:F1} {1:F1}", cp.RefTemp, cp.Temp);
				}
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}

		public void WriteEdges2File(double temp, List<ushort> edges, int channel)
		{
			locker.EnterWriteLock();
			try
			{
				// Each line holds the temperature with three decimals, followed by the edge
				// values. An empty list leaves just the temperature on the line.
				using var streamWriter =
					   new StreamWriter(
						   Path.Combine(settings.GetOrUpdateCalibrationDataPath(), mCalibFileNames[channel - 1] + CalibFileType.EdgeFile.Description()),
						   true
					   );
				streamWriter.Write("{0:F3}", temp);
				foreach (var item in edges)
				{
					streamWriter.Write(" {0:D}", item);
				}

				streamWriter.WriteLine();
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}

		public void WriteSpectrum2File(ExtendedCalibPoint specParam, List<Point> dataSpec, int channel, uint intTime)
		{
			locker.EnterWriteLock();
			try
			{
				using (var streamWriter =
					   new StreamWriter(
						   Path.Combine(
							   settings.GetOrUpdateCalibrationDataPath(),
							   mCalibFileNames[channel - 1] + CalibFileType.SpecFile.Description()
						   ),
						   true
					   ))
				{
					// Temp and intTime are stored in tenths. Temp 2505 prints as " 250.5",
					// right-aligned to width 6. Only the Y value of each point is written, so X is
					// dropped.
					streamWriter.Write("{0,6:F1} {1,5:D} {2,3:D} {3,5:F1}", specParam.Temp / 10.0, specParam.Edge, specParam.Signal, intTime / 10.0);
					foreach (var item in dataSpec)
					{
						streamWriter.Write(" {0:D}", item.Y);
					}

					streamWriter.WriteLine();
				}
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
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
				using var streamWriter = new StreamWriter(
							Path.Combine(settings.GetOrUpdateCalibrationDataPath(), mCalibFileNames[channel - 1] + CalibFileType.SpecFile.Description()),
							true
						);
				// Writes dashes in the leading columns plus an error text, so a failed read still
				// leaves a line in the spectrum file.
				streamWriter.WriteLine("--- --- --- " + ErrorDict.ReadSpectrum);
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}

		public void WriteTemps2File(double refTemp, List<int> temps, int channel)
		{
			locker.EnterWriteLock();
			try
			{
				using (var streamWriter =
					   new StreamWriter(
						   Path.Combine(settings.GetOrUpdateCalibrationDataPath(), mCalibFileNames[channel - 1] + CalibFileType.TempFile.Description()),
						   true
					   ))
				{
					streamWriter.Write("{0:F1}", refTemp);
					foreach (var item in temps)
					{
						// Values arrive in tenths: 1234 is written as 123.4.
						streamWriter.Write(" {0:F1}", item / 10.0);
					}

					streamWriter.WriteLine();
					// Returning inside using still closes the writer and runs the finally block,
					// so the lock is released.
					return;
				}
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}

		public void WriteTimes2File(double temp, List<ushort> times, int channel)
		{
			locker.EnterWriteLock();
			try
			{
				using (var streamWriter =
					   new StreamWriter(
						   Path.Combine(
							   settings.GetOrUpdateCalibrationDataPath(),
							   mCalibFileNames[channel - 1] + CalibFileType.TimesFile.Description()
						   ),
						   true
					   ))
				{
					streamWriter.Write("{0:F3}", temp);
					foreach (var item in times)
					{
						// Widened to int before formatting, so each value prints as a plain
						// integer.
						var num = (int)item;
						streamWriter.Write(" {0:D}", num);
					}

					streamWriter.WriteLine();
				}
			}
			catch (Exception e)
			{
				Logger.WriteError(e);
			}
			finally
			{
				locker.ExitWriteLock();
			}
		}
	}
}
