/*
 * Appends spectrum readings for one device channel to a daily .spt file in the export data folder.
 * The file path is fixed when the object is built, so an instance that lives past midnight keeps
 * writing to the file of the day it was created. Each instance has its own lock, so only calls on
 * the same object are serialized.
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

		private readonly string filePath;

		public SpecFile(
			string serial,
			int channel,
			IExportSettings settings)
		{
			serialNum = serial;
			channelNum = channel.ToString();
			filePath = Path.Combine(settings.CustomDataPath, GetFileName());
			locker = new ReaderWriterLockSlim();
		}

		private string GetFileName()
		{
			var now = DateTime.Today;
			return Convert.ToString(now.Year) + $"{now.Month:D2}{now.Day:D2}_{serialNum}_{channelNum}.spt";
		}

		public bool WriteSpec(CalibPoint param, List<Point> dataSpec, uint intTime)
		{
			locker.EnterWriteLock();
			try
			{
				// A missing point is replaced by a default CalibPoint, so the line is still
				// written.
				if (param == null)
				{
					param = new CalibPoint();
				}
				using StreamWriter streamWriter = new StreamWriter(filePath, true);
				streamWriter.Write("{0:F1} {1:D} {2:D}", param.Temp / 10.0, param.Edge, intTime);
				if (dataSpec == null)
				{
					// With no spectrum, the line ends with "Error" in place of the Y values.
					streamWriter.Write(" Error");
				}
				else
				{
					foreach (var item in dataSpec)
					{
						streamWriter.Write(" {0:D}", item.Y);
					}
				}
				streamWriter.WriteLine();
			}
			catch (Exception)
			{
				// Any failure is swallowed; the caller only sees false.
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
