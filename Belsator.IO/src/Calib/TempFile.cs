/*
 * Appends setpoint, actual and reference temperatures to a daily .temp file named by model and
 * serial. The path is fixed at construction, and the lock is per instance.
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
		private readonly string filePath;

		public TempFile(
			string model,
			string serial,
			IExportSettings settings)
		{
			this.model = model;
			this.serial = serial;
			filePath = Path.Combine(settings.CustomDataPath, GetFileName());
			locker = new ReaderWriterLockSlim();
		}

		private string GetFileName()
		{
			var now = DateTime.Today;
			return Convert.ToString(now.Year) + $"{now.Month:D2}{now.Day:D2}_{model}_{serial}.temp";
		}

		public bool WriteTemp(double soll, float ist, double reft)
		{
			locker.EnterWriteLock();
			try
			{
				using StreamWriter streamWriter = new StreamWriter(filePath, true);
				// All three values are written with two decimals, for example "Soll: 100.00 Ist:
				// 99.87 Ref: 99.90".
				streamWriter.WriteLine("Soll: {0:F2} Ist: {1:F2} Ref: {2:F2}", soll, ist, reft);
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
