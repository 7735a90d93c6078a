/*
 * Shows one loaded measurement log in a chart window, with a legend panel, axis-range controls and
 * export to CSV, Excel and PNG. Each load handler lets the user pick a file and clears the old
 * chart. It then reads the file on a worker task into an IRecordData and passes that to
 * SetNewData. SetNewData stores it in the data field, sets the picker and numeric ranges, and adds
 * the series to the chart and the legend. All export handlers read that same data field, so they
 * depend on an earlier successful load. The axis handlers keep each start value below its end
 * value and write the result straight into the chart's first chart area.
 */
using Belsator.Device.Controls;
using Belsator.Device.Records;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces.Data;
using Belsator.IO.Import;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Belsator.Assistent2.Views
{
	public class FormDataView : Form
	{
		/// <summary>
		/// Shared application settings. CustomDataPath is the folder every file dialog opens in,
		/// and it is updated after each successful load or save.
		/// </summary>
		private readonly Properties.Settings settings;
		/// <summary>
		/// The log currently shown. It is null until the first successful load and is replaced
		/// whole by SetNewData; it also supplies the chart series and the export rows.
		/// </summary>
		private IRecordData data;
		private static readonly decimal lowerEdgeLimit = 0; // ymin Kante 0
		private static readonly decimal upperEdgeLimit = 65535; // ymax Kante 2^16-1
		private static readonly decimal lowerTempLimit = -250; // ymin Temperaturmessung
		private static readonly decimal upperTempLimit = 350; // ymax Temperaturmessung

		public FormDataView()
		{
			InitializeComponent();
			this.settings = Properties.Settings.Default;
			this.statusStrip1.Renderer = new ToolStripStatusLabelRenderer();
		}

		/// <summary>
		/// Asks for a CSV target, writes it on a worker task and reports the result. The folder is
		/// remembered only when SaveTextFile returns true. Before any log is loaded, data is null,
		/// so reading data.Name throws and the catch shows the error.
		/// </summary>
		private async void CsvToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (var sfd = new SaveFileDialog())
				{
					sfd.Title = Properties.Resources.TextSpeichernCaption;
					sfd.InitialDirectory = this.settings.CustomDataPath;
					sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "csv";
					sfd.FileName = data.Name;

					if (sfd.ShowDialog() == DialogResult.OK)
					{
						bool success = await Task.Run(() => SaveTextFile(sfd.FileName));
						if (success)
						{
							this.settings.CustomDataPath = Path.GetDirectoryName(sfd.FileName);
							MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin, Properties.Resources.TextSpeichernCaption);
						}
						else
						{
							// A false result is turned into an exception so that it ends in the
							// same error message as any other failure.
							throw new InvalidOperationException();
						}
					}
				}

			}
			catch (Exception err)
			{
				Logger.ShowError(Properties.Resources.DateiSpeichernFehler, err);
			}
		}

		/// <summary>
		/// Same flow as the CSV export, but with SaveExcelFile and the xlsx filter.
		/// </summary>
		private async void ExcelTSMItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (var sfd = new SaveFileDialog())
				{
					sfd.Title = Properties.Resources.ExcelSpeichernCaption;
					sfd.InitialDirectory = this.settings.CustomDataPath;
					sfd.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "xlsx";
					sfd.FileName = data.Name;

					if (sfd.ShowDialog() == DialogResult.OK)
					{
						bool success = await Task.Run(() => SaveExcelFile(sfd.FileName));
						if (success)
						{
							this.settings.CustomDataPath = Path.GetDirectoryName(sfd.FileName);
							MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin, Properties.Resources.ExcelSpeichernCaption);
						}
						else
						{
							throw new InvalidOperationException();
						}
					}
				}
			}
			catch (Exception err)
			{
				Logger.ShowError(Properties.Resources.DateiSpeichernFehler, err);
			}

		}

		/// <summary>
		/// Runs on the UI thread and writes the PNG twice: first the bare chart, then the same file
		/// again with the chart and the legend panel placed to its right.
		/// </summary>
		private void SaveDiaAsImg_Click(object sender, EventArgs e)
		{
			try
			{
				using (var sfd = new SaveFileDialog())
				{
					sfd.Title = Properties.Resources.ImageSpeichernCaption;
					sfd.InitialDirectory = this.settings.CustomDataPath;
					sfd.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "png";
					sfd.FileName = data.Name;
					if (sfd.ShowDialog() == DialogResult.OK)
					{
						// Log für Export
						Logger.WriteMessage(DiagramDict.ExportImage(data.Name));

						// 1. Bild für das Diagramm
						chart1.SaveImage(sfd.FileName, System.Windows.Forms.DataVisualization.Charting.ChartImageFormat.Png);
						Image diaImg = Image.FromFile(sfd.FileName);

						// 2. Bild für die Datenlegende
						Bitmap legImg = new Bitmap(flowLayoutPanel1.Width, flowLayoutPanel1.Height);
						flowLayoutPanel1.DrawToBitmap(legImg, new Rectangle(0, 0, legImg.Width, legImg.Height));
						// Mono draws a control without its children, so each legend item is drawn in its place.
						foreach (Control item in flowLayoutPanel1.Controls) item.DrawToBitmap(legImg, item.Bounds);

						// 3. Zusammenfügen DiaImg + LegImg
						Size newSize = new Size(diaImg.Width + legImg.Width, diaImg.Height);
						// The width is the chart's plus the legend's, and the height is the
						// chart's. For example, an 800x600 chart and a 200x400 legend give a
						// 1000x600 image.
						using (Bitmap newImg = new Bitmap(newSize.Width, newSize.Height))
						using (Graphics g = Graphics.FromImage(newImg))
						{
							g.DrawImage(diaImg, 0, 0, diaImg.Width, diaImg.Height);
							// Paints the whole legend column white, because the legend bitmap may
							// be shorter than the chart.
							g.FillRectangle(System.Drawing.Brushes.White, diaImg.Width, 0, legImg.Width, diaImg.Height);
							// Centres the legend vertically; in the example above it starts at
							// (600 - 400) / 2 = 100. A legend taller than the chart gets a
							// negative offset and is cut at the top and bottom.
							g.DrawImage(legImg, diaImg.Width, (diaImg.Height - legImg.Height) / 2, legImg.Width, legImg.Height);
							diaImg.Dispose();
							legImg.Dispose();
							newImg.Save(sfd.FileName);
						}

						// 4. Pfad speichern und Abschluss melden
						this.settings.CustomDataPath = Path.GetDirectoryName(sfd.FileName);
						MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin,
													Properties.Resources.ImageSpeichernCaption);
					}
				}
			}
			catch (Exception err)
			{
				Logger.ShowError(Properties.Resources.DateiSpeichernFehler, err);
			}
		}

		private async void TsmiLoadTempLogSW_Click(object sender, EventArgs e)
		{
			string filePath = string.Empty;

			try
			{
				// Prüfung und Nutzereingabe des Dateinamen
				using (var ofd = new OpenFileDialog())
				{
					ofd.Title = Properties.Resources.LoadTempCaption;
					ofd.InitialDirectory = this.settings.CustomDataPath;
					ofd.Filter = "CSV files (*.csv)|*.csv|Excel files (*xlsx)|*.xlsx|All files (*.*)|*.*";
					ofd.FilterIndex = 1;
					if (ofd.ShowDialog() == DialogResult.OK)
					{
						filePath = ofd.FileName;
						this.tsslPath.Text = filePath;
						this.settings.CustomDataPath = Path.GetDirectoryName(filePath);
					}
					else
						return;
				}

				// Oldaten aus vorhandenem Diagramm entfernen
				this.chart1.Series.Clear();
				// Disposing the legend items (not just removing them) restarts their shared colour
				// counter, so the new items match the chart's colours again.
				foreach (Control item in this.flowLayoutPanel1.Controls.Cast<Control>().ToList())
					item.Dispose();
				// The settings groups stay disabled until SetNewData enables them. After a failed
				// load, the chart stays empty and the axis controls stay locked.
				this.groupBox1.Enabled = false;
				this.groupBox2.Enabled = false;

				this.progressIndicator1.Visible = true;
				this.progressIndicator1.Start();
				// An extension containing "csv" in any case picks the CSV importer. Every other
				// extension, including those allowed by the all-files filter, picks the Excel
				// importer.
				Type importType = Path.GetExtension(filePath).ToLowerInvariant().Contains("csv") ? typeof(AppTempCsvImport) : typeof(AppTempExcelImport);
				// Reading runs on a worker task so the UI and the progress indicator keep running;
				// after the await, SetNewData runs back on the UI thread.
				ApplicationTempData newData = await Task.Run(() => LoadAppData(filePath, importType));

				// Adds a fixed two-second wait after reading. The indicator stays visible through
				// it, because finally runs only after SetNewData has returned.
				await Task.Delay(2000);

				SetNewData(newData, true);

			}
			catch (Exception err)
			{
				Logger.ShowError(Properties.Resources.DateiLadeFehler, err);
			}
			finally
			{
				this.progressIndicator1.Stop();
				this.progressIndicator1.Visible = false;
			}
		}

		/// <summary>
		/// Loads a CSV log through BelsatorTempImport. Apart from the reader and the CSV-only
		/// filter, it follows the same steps as TsmiLoadTempLogSW_Click and also passes true to
		/// SetNewData.
		/// </summary>
		private async void TsmiLoadTempLogHW_Click(object sender, EventArgs e)
		{
			string filePath = string.Empty;

			try
			{
				// Prüfung und Nutzereingabe des Dateinamen
				using (var ofd = new OpenFileDialog())
				{
					ofd.Title = Properties.Resources.LoadTempCaption;
					ofd.InitialDirectory = this.settings.CustomDataPath;
					ofd.Filter = "CSV files (*.csv)|*.csv";
					ofd.FilterIndex = 1;
					if (ofd.ShowDialog() == DialogResult.OK)
					{
						filePath = ofd.FileName;
						this.tsslPath.Text = filePath;
						this.settings.CustomDataPath = Path.GetDirectoryName(filePath);
					}
					else
						return;
				}

				// Oldaten aus vorhandenem Diagramm entfernen
				this.chart1.Series.Clear();
				foreach (Control item in this.flowLayoutPanel1.Controls.Cast<Control>().ToList())
					item.Dispose();
				this.groupBox1.Enabled = false;
				this.groupBox2.Enabled = false;

				this.progressIndicator1.Visible = true;
				this.progressIndicator1.Start();
				BelsatorTempData newData = await Task.Run(() => LoadBelsatorData(filePath));

				await Task.Delay(2000);

				SetNewData(newData, true);
			}
			catch (Exception err)
			{
				Logger.ShowError(Properties.Resources.DateiLadeFehler, err);
			}
			finally
			{
				this.progressIndicator1.Stop();
				this.progressIndicator1.Visible = false;
			}
		}

		/// <summary>
		/// Edge logs use the same importers and data type as temperature logs. Only the false
		/// passed to SetNewData differs, which gives the Y-axis controls the edge range of 0 to
		/// 65535.
		/// </summary>
		private async void TsmiLoadEdgeLog_Click(object sender, EventArgs e)
		{
			string filePath = string.Empty;
			try
			{
				// Prüfung und Nutzereingabe des Dateinamen
				using (var ofd = new OpenFileDialog())
				{
					ofd.Title = Properties.Resources.LoadTempCaption;
					ofd.InitialDirectory = this.settings.CustomDataPath;
					ofd.Filter = "CSV files (*.csv)|*.csv|Excel files (*xlsx)|*.xlsx|All files (*.*)|*.*";
					ofd.FilterIndex = 1;
					if (ofd.ShowDialog() == DialogResult.OK)
					{
						filePath = ofd.FileName;
						this.tsslPath.Text = filePath;
						this.settings.CustomDataPath = Path.GetDirectoryName(filePath);
					}
					else
						return;
				}

				// Oldaten aus vorhandenem Diagramm entfernen
				this.chart1.Series.Clear();
				foreach (Control item in this.flowLayoutPanel1.Controls.Cast<Control>().ToList())
					item.Dispose();
				this.groupBox1.Enabled = false;
				this.groupBox2.Enabled = false;

				this.progressIndicator1.Visible = true;
				this.progressIndicator1.Start();
				Type importType = Path.GetExtension(filePath).ToLowerInvariant().Contains("csv") ? typeof(AppTempCsvImport) : typeof(AppTempExcelImport);
				ApplicationTempData newData = await Task.Run(() => LoadAppData(filePath, importType));

				await Task.Delay(2000);

				SetNewData(newData, false);
			}
			catch (Exception err)
			{
				Logger.ShowError(Properties.Resources.DateiLadeFehler, err);
			}
			finally
			{
				this.progressIndicator1.Stop();
				this.progressIndicator1.Visible = false;
			}
		}

		/// <summary>
		/// Keeps the X range at least one second wide. For example, with start 10:00:05, setting
		/// end to 10:00:00 moves start to 09:59:59. That assignment fires DtpStart_ValueChanged,
		/// which writes the minimum again and finds start already below end.
		/// </summary>
		private void DtpEnd_ValueChanged(object sender, EventArgs e)
		{
			if (this.dtpEnd.Value <= this.dtpStart.Value)
			{
				this.dtpStart.Value = this.dtpEnd.Value.Subtract(new TimeSpan(0, 0, 1));
				this.chart1.ChartAreas[0].AxisX.Minimum = this.dtpStart.Value.ToOADate();
			}
			// Runs whether or not the manual X mode is selected, so setting the pickers from code
			// also sets the axis limits.
			this.chart1.ChartAreas[0].AxisX.Maximum = this.dtpEnd.Value.ToOADate();

		}

		/// <summary>
		/// Mirrors DtpEnd_ValueChanged: a start at or after the end pushes the end to start plus
		/// one second.
		/// </summary>
		private void DtpStart_ValueChanged(object sender, EventArgs e)
		{
			if (this.dtpStart.Value >= this.dtpEnd.Value)
			{
				this.dtpEnd.Value = this.dtpStart.Value.Add(new TimeSpan(0, 0, 1));
				this.chart1.ChartAreas[0].AxisX.Maximum = this.dtpEnd.Value.ToOADate();
			}
			this.chart1.ChartAreas[0].AxisX.Minimum = this.dtpStart.Value.ToOADate();
		}

		/// <summary>
		/// Handler of nudYAxisMaximum; keeps the Y range at least one unit wide. If the maximum is
		/// set to 20 while the minimum is 25, the minimum moves to 19. That assignment fires
		/// NumericUpDown2_ValueChanged, which writes 19 to the axis minimum.
		/// </summary>
		private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			if (this.nudYAxisMaximum.Value <= this.nudYAxisMinimum.Value)
			{
				this.nudYAxisMinimum.Value = this.nudYAxisMaximum.Value - 1.0m;
			}
			this.chart1.ChartAreas[0].AxisY.Maximum = (double)this.nudYAxisMaximum.Value;
		}

		/// <summary>
		/// Handler of nudYAxisMinimum; mirrors the maximum handler by pushing the maximum to the
		/// minimum plus one.
		/// </summary>
		private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			if (this.nudYAxisMinimum.Value >= this.nudYAxisMaximum.Value)
			{
				this.nudYAxisMaximum.Value = this.nudYAxisMinimum.Value + 1.0m;
			}
			this.chart1.ChartAreas[0].AxisY.Minimum = (double)this.nudYAxisMinimum.Value;
		}

		/// <summary>
		/// Shared by both X radios, which the Tag tells apart: "2" is the manual range and "3" is
		/// automatic. Only the radio that became checked acts, because unchecking also fires
		/// CheckedChanged.
		/// </summary>
		private void RbXAxis_CheckChanged(object sender, EventArgs e)
		{
			var rb = sender as RadioButton;
			if (rb.Checked)
			{
				switch (rb.Tag.ToString())
				{
					case "2":
						// The pickers take the data's full time span, and so do the axis limits
						// (pickers already at those values raise no ValueChanged).
						this.dtpStart.Value = data.StartDate;
						this.dtpEnd.Value = data.EndDate;
						this.chart1.ChartAreas[0].AxisX.Minimum = this.dtpStart.Value.ToOADate();
						this.chart1.ChartAreas[0].AxisX.Maximum = this.dtpEnd.Value.ToOADate();
						this.dtpStart.Enabled = true;
						this.dtpEnd.Enabled = true;
						break;

					case "3":
						// NaN hands the X range back to the chart's automatic scaling.
						this.chart1.ChartAreas[0].AxisX.Minimum = double.NaN;
						this.chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
						this.dtpStart.Enabled = false;
						this.dtpEnd.Enabled = false;
						break;

					default:
						break;
				}
			}
		}

		/// <summary>
		/// Wired only to rbYAxisAuto. It still fires when the user picks rbYAxisScale, because the
		/// two radios share a group.
		/// </summary>
		private void RbYAxis_CheckedChanged(object sender, EventArgs e)
		{
			if (rbYAxisAuto.Checked)
			{
				this.chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
				this.chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
				this.nudYAxisMaximum.Enabled = false;
				this.nudYAxisMinimum.Enabled = false;
			}
			else
			{
				try
				{
					// Manual mode starts from the current axis bounds rounded outward, so 18.3 to
					// 27.6 becomes 18 to 28. The axis is set from the controls below, as a value
					// that stays the same fires no numeric handler.
					this.nudYAxisMinimum.Value = Math.Floor((decimal)this.chart1.ChartAreas[0].AxisY.Minimum);
					this.nudYAxisMaximum.Value = Math.Ceiling((decimal)this.chart1.ChartAreas[0].AxisY.Maximum);
				}
				catch
				{
					// Reached when a bound cannot be converted to decimal or lies outside the
					// controls' Minimum and Maximum. The controls then fall back to the widest
					// range they allow.
					MessageCheckBox.ShowInfo(Properties.Resources.DiagramLimitString, Properties.Resources.DiagramLimitCaption);
					this.nudYAxisMinimum.Value = this.nudYAxisMinimum.Minimum;
					this.nudYAxisMaximum.Value = this.nudYAxisMaximum.Maximum;
				}
				this.chart1.ChartAreas[0].AxisY.Minimum = (double)this.nudYAxisMinimum.Value;
				this.chart1.ChartAreas[0].AxisY.Maximum = (double)this.nudYAxisMaximum.Value;
				this.nudYAxisMaximum.Enabled = true;
				this.nudYAxisMinimum.Enabled = true;
			}
		}

		/// <summary>
		/// Builds one worksheet: a date column followed by one column per series, with one row for
		/// each distinct timestamp across all series.
		/// </summary>
		private bool SaveExcelFile(string fileName)
		{
			// One snapshot of the data field, so a load finishing meanwhile cannot swap it mid-export.
			var data = this.data;
			ReaderWriterLockSlim _globalDataLock = new ReaderWriterLockSlim();
			// Lock while reading or writing
			_globalDataLock.EnterWriteLock();
			try
			{
				// Prep
				var dataRows = data.Dequeue();
				// Collects every timestamp of every series once, in ascending order. For example,
				// series A at 1 and 2 and series B at 2 and 3 give rows 1, 2 and 3; row 1 gets
				// "---" for B and row 3 gets "---" for A.
				var x = dataRows.SelectMany(dict => dict.Keys).Distinct().ToList();
				x.Sort();

				// Log für Export
				Logger.WriteMessage(DiagramDict.ExportExcel(data.Name));

				// Daten schreiben
				using (ExcelPackage pck = new ExcelPackage())
				{
					int row = 1;
					int col = 1;

					// WorkBook INfos
					pck.Workbook.Properties.Author = Properties.Resources.ExcelAuthor;
					pck.Workbook.Properties.Title = Properties.Resources.DiagramCaption;
					pck.Workbook.Properties.Subject = Properties.Resources.ExcelSubject;

					// Schreiben der Daten nachdem festgestellt wurde, welche Daten es gibt
					ExcelWorksheet ws = pck.Workbook.Worksheets.Add(data.Name);
					ws.Cells[row, col++].Value = Properties.Resources.Datum;
					// Header names come from GetChartLines, while value columns follow the order
					// of dataRows, so both must list the series in the same order.
					foreach (var s in data.GetChartLines())
					{
						ws.Cells[row, col++].Value = s.Name;
					}
					row++;
					foreach (double oadate in x)
					{
						col = 1;
						// Timestamps are written as text with hundredths of a second, not as Excel
						// date values.
						ws.Cells[row, col++].Value = DateTime.FromOADate(oadate).ToString("dd.MM.yyyy HH:mm:ss.ff");
						foreach (var dict in dataRows)
						{
							if (dict.TryGetValue(oadate, out double temp))
							{
								ws.Cells[row, col].Value = temp;
								// col advances only in this second statement, so the value and its
								// number format land in the same cell.
								ws.Cells[row, col++].Style.Numberformat.Format = "0.0";
							}
							else
							{
								ws.Cells[row, col++].Value = "---";
							}
						}
						row++;
					}

					// Pfad und Datei
					FileInfo excelFile = new FileInfo(fileName);
					pck.SaveAs(excelFile);
				}
				return true;
			}
			catch (Exception ex)
			{
				// Exceptions are only logged here; the caller turns false into the visible error.
				Logger.WriteError(ex);
				return false;
			}
			finally
			{
				_globalDataLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Same row layout as the Excel export, written as delimited text with settings.Seperator
		/// between fields.
		/// </summary>
		private bool SaveTextFile(string fileName)
		{
			var data = this.data;
			ReaderWriterLockSlim _globalDataLock = new ReaderWriterLockSlim();
			// Lock while reading or writing
			_globalDataLock.EnterWriteLock();

			try
			{
				// Prep
				var dataRows = data.Dequeue();
				var x = dataRows.SelectMany(dict => dict.Keys).Distinct().ToList();
				x.Sort();

				// Log für Export
				Logger.WriteMessage(DiagramDict.ExportText(data.Name));
				// Daten schreiben
				using (StreamWriter sw = new StreamWriter(fileName, false))
				{
					// Schreiben der Daten nachdem festgestellt wurde, welche Daten es gibt
					StringBuilder headerLine = new StringBuilder(Properties.Resources.Datum);
					foreach (var s in data.GetChartLines())
					{
						headerLine.Append(settings.Seperator);
						headerLine.Append(s.Name);
					}
					sw.WriteLine(headerLine.ToString());

					foreach (double oadate in x)
					{
						// Each line starts with the timestamp, and every series then adds one
						// separator plus its value. Every line therefore has as many fields as the
						// header.
						string newLine = DateTime.FromOADate(oadate).ToString("dd.MM.yyyy HH:mm:ss.ff");
						foreach (var dict in dataRows)
						{
							if (dict.TryGetValue(oadate, out double temp))
							{
								// Writes one decimal with a point regardless of the user's
								// culture; F1 rounds, so 21.46 becomes "21.5".
								newLine += settings.Seperator.ToString() + string.Format(CultureInfo.InvariantCulture, "{0:F1}", temp);
							}
							else
							{
								// A missing value leaves an empty field, unlike the "---" in the
								// Excel export.
								newLine += settings.Seperator.ToString();
							}
						}
						sw.WriteLine(newLine);
					}
				}
				return true;
			}
			catch (Exception ex)
			{
				Logger.WriteError(ex);
				return false;
			}
			finally
			{
				_globalDataLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Any type other than AppTempExcelImport yields the CSV reader.
		/// </summary>
		private IDataImport GetReader(Type t, string filePath)
		{
			if (t == typeof(AppTempExcelImport))
				return new AppTempExcelImport(filePath);
			else
				return new AppTempCsvImport(filePath);
		}

		/// <summary>
		/// Runs on a worker task. The header gives the series names, every data item is queued into
		/// the new record, and the count and time span are copied from the reader after the loop.
		/// The file name without extension becomes the record name, which is used for the window
		/// title and as the default export name.
		/// </summary>
		private ApplicationTempData LoadAppData(string filePath, Type t)
		{
			using (var reader = GetReader(t, filePath))
			{
				List<string> names = reader.ReadHeader();
				ApplicationTempData loaded = new ApplicationTempData(Path.GetFileNameWithoutExtension(filePath), names);

				int i = 0;
				foreach (var item in reader.ReadData())
				{
					loaded.TryEnqueue(item);
					// i counts every item read, whether or not TryEnqueue accepted it.
					i++;
				}
				loaded.Length = i;
				loaded.StartDate = reader.StartDate;
				loaded.EndDate = reader.EndDate;
				return loaded;
			}
		}

		/// <summary>
		/// Same as LoadAppData, but BelsatorTempData is built without header names.
		/// </summary>
		private BelsatorTempData LoadBelsatorData(string filePath)
		{
			using (var reader = new BelsatorTempImport(filePath))
			{
				BelsatorTempData loaded = new BelsatorTempData(Path.GetFileNameWithoutExtension(filePath));

				int i = 0;
				foreach (var item in reader.ReadData())
				{
					loaded.TryEnqueue(item);
					i++;
				}

				loaded.Length = i;
				loaded.StartDate = reader.StartDate;
				loaded.EndDate = reader.EndDate;
				return loaded;
			}
		}

		/// <summary>
		/// Touches the controls, so it must run on the UI thread; the load handlers call it after
		/// their awaits.
		/// </summary>
		private void SetNewData(IRecordData newData, bool isTemp)
		{
			// Daten übernehmen und einstellen
			this.data = newData;
			this.Text = this.data.Name;
			this.tsslElements.Text = this.data.Length + Properties.Resources.MeasurePoint;

			// Doppelte Datenachsensetzung mit Korrektur um 1 Sekunde, ist verwirrend
			if (this.data.StartDate > this.dtpEnd.Value)
			{
				// A DateTimePicker rejects a MinDate above its MaxDate. When the new log begins
				// after the current end value, the maximums are raised first; otherwise the
				// minimums are set first. The start picker then covers StartDate - 1 s to EndDate
				// - 1 s, and the end picker covers StartDate + 1 s to EndDate + 1 s.
				this.dtpStart.MaxDate = this.data.EndDate - new TimeSpan(0, 0, 1);
				this.dtpEnd.MaxDate = this.data.EndDate + new TimeSpan(0, 0, 1);
				this.dtpStart.MinDate = this.data.StartDate - new TimeSpan(0, 0, 1);
				this.dtpEnd.MinDate = this.data.StartDate + new TimeSpan(0, 0, 1);
			}
			else
			{
				this.dtpStart.MinDate = this.data.StartDate - new TimeSpan(0, 0, 1);
				this.dtpEnd.MinDate = this.data.StartDate + new TimeSpan(0, 0, 1);
				this.dtpStart.MaxDate = this.data.EndDate - new TimeSpan(0, 0, 1);
				this.dtpEnd.MaxDate = this.data.EndDate + new TimeSpan(0, 0, 1);
			}
			// These assignments fire the picker handlers, which also write the X-axis limits.
			this.dtpStart.Value = this.data.StartDate;
			this.dtpEnd.Value = this.data.EndDate;

			// Wenn Daten geladen werden konnten, Einstellung freischalten
			this.groupBox1.Enabled = true;
			this.groupBox2.Enabled = true;

			if (!isTemp)
			{
				// AppData: Kantenbereich
				this.nudYAxisMaximum.Maximum = upperEdgeLimit;
				this.nudYAxisMaximum.Minimum = 1m;
				this.nudYAxisMinimum.Maximum = (upperEdgeLimit - 1m);
				this.nudYAxisMinimum.Minimum = lowerEdgeLimit;
			}
			else
			{
				// TempLog: Temperaturbereich
				this.nudYAxisMaximum.Maximum = upperTempLimit;
				this.nudYAxisMaximum.Minimum = lowerTempLimit + 1m;
				this.nudYAxisMinimum.Maximum = upperTempLimit - 1m;
				this.nudYAxisMinimum.Minimum = lowerTempLimit;
			}

			this.chart1.Series.Clear();
			foreach (var s in data.GetChartLines())
			{
				this.chart1.Series.Add(s);
				// The same series object goes into the chart and into its legend entry.
				this.flowLayoutPanel1.Controls.Add(new DataLegendItem(s, false));
			}
			this.chart1.ChartAreas[0].RecalculateAxesScale();
		}

		/// <summary>
		/// The chart is emptied before data is disposed, so it no longer holds series that came
		/// from data. data is still null if nothing was ever loaded.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			this.chart1.Series.Clear();
			this.data?.Dispose();
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Designer generierter Code

		/// <summary>
		/// Besides layout, this wires the events. Both X radios share RbXAxis_CheckChanged, with
		/// Tag "3" (auto, checked at start) and "2" (manual). Only rbYAxisAuto is wired among the Y
		/// radios. nudYAxisMaximum goes to NumericUpDown1_ValueChanged and nudYAxisMinimum to
		/// NumericUpDown2_ValueChanged, with starting values 30 and 10.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataView));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ladeSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLoadTempLogSW = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLoadTempLogHW = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLoadEdgeLog = new System.Windows.Forms.ToolStripMenuItem();
			this.speichereSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveDiaAsImgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveDiaAsTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.cSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.excelTSMItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.nudYAxisMinimum = new System.Windows.Forms.NumericUpDown();
			this.nudYAxisMaximum = new System.Windows.Forms.NumericUpDown();
			this.rbYAxisAuto = new System.Windows.Forms.RadioButton();
			this.rbYAxisScale = new System.Windows.Forms.RadioButton();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.rbXAxisAuto = new System.Windows.Forms.RadioButton();
			this.dtpEnd = new System.Windows.Forms.DateTimePicker();
			this.dtpStart = new System.Windows.Forms.DateTimePicker();
			this.rbXAxisScale = new System.Windows.Forms.RadioButton();
			this.chart1 = new System.Windows.Forms.DataVisualization.Charting.Chart();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsslElements = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslPath = new System.Windows.Forms.ToolStripStatusLabel();
			this.progressIndicator1 = new Belsator.Controls.ProgressIndicator();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudYAxisMinimum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYAxisMaximum)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).BeginInit();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.BackColor = System.Drawing.Color.White;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ladeSerieToolStripMenuItem,
            this.speichereSerieToolStripMenuItem});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// ladeSerieToolStripMenuItem
			// 
			resources.ApplyResources(this.ladeSerieToolStripMenuItem, "ladeSerieToolStripMenuItem");
			this.ladeSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ladeSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLoadTempLogSW,
            this.tsmiLoadTempLogHW,
            this.tsmiLoadEdgeLog});
			this.ladeSerieToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.ordner;
			this.ladeSerieToolStripMenuItem.Name = "ladeSerieToolStripMenuItem";
			// 
			// tsmiLoadTempLogSW
			// 
			resources.ApplyResources(this.tsmiLoadTempLogSW, "tsmiLoadTempLogSW");
			this.tsmiLoadTempLogSW.Name = "tsmiLoadTempLogSW";
			this.tsmiLoadTempLogSW.Click += new System.EventHandler(this.TsmiLoadTempLogSW_Click);
			// 
			// tsmiLoadTempLogHW
			// 
			resources.ApplyResources(this.tsmiLoadTempLogHW, "tsmiLoadTempLogHW");
			this.tsmiLoadTempLogHW.Name = "tsmiLoadTempLogHW";
			this.tsmiLoadTempLogHW.Click += new System.EventHandler(this.TsmiLoadTempLogHW_Click);
			// 
			// tsmiLoadEdgeLog
			// 
			resources.ApplyResources(this.tsmiLoadEdgeLog, "tsmiLoadEdgeLog");
			this.tsmiLoadEdgeLog.Name = "tsmiLoadEdgeLog";
			this.tsmiLoadEdgeLog.Click += new System.EventHandler(this.TsmiLoadEdgeLog_Click);
			// 
			// speichereSerieToolStripMenuItem
			// 
			resources.ApplyResources(this.speichereSerieToolStripMenuItem, "speichereSerieToolStripMenuItem");
			this.speichereSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.speichereSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveDiaAsImgToolStripMenuItem,
            this.SaveDiaAsTextToolStripMenuItem});
			this.speichereSerieToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.save;
			this.speichereSerieToolStripMenuItem.Name = "speichereSerieToolStripMenuItem";
			// 
			// SaveDiaAsImgToolStripMenuItem
			// 
			resources.ApplyResources(this.SaveDiaAsImgToolStripMenuItem, "SaveDiaAsImgToolStripMenuItem");
			this.SaveDiaAsImgToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.bild;
			this.SaveDiaAsImgToolStripMenuItem.Name = "SaveDiaAsImgToolStripMenuItem";
			this.SaveDiaAsImgToolStripMenuItem.Click += new System.EventHandler(this.SaveDiaAsImg_Click);
			// 
			// SaveDiaAsTextToolStripMenuItem
			// 
			resources.ApplyResources(this.SaveDiaAsTextToolStripMenuItem, "SaveDiaAsTextToolStripMenuItem");
			this.SaveDiaAsTextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem,
            this.excelTSMItem});
			this.SaveDiaAsTextToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.text;
			this.SaveDiaAsTextToolStripMenuItem.Name = "SaveDiaAsTextToolStripMenuItem";
			// 
			// cSVToolStripMenuItem
			// 
			resources.ApplyResources(this.cSVToolStripMenuItem, "cSVToolStripMenuItem");
			this.cSVToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.css;
			this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
			this.cSVToolStripMenuItem.Click += new System.EventHandler(this.CsvToolStripMenuItem_Click);
			// 
			// excelTSMItem
			// 
			resources.ApplyResources(this.excelTSMItem, "excelTSMItem");
			this.excelTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.excel;
			this.excelTSMItem.Name = "excelTSMItem";
			this.excelTSMItem.Click += new System.EventHandler(this.ExcelTSMItem_Click);
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Controls.Add(this.flowLayoutPanel1);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// flowLayoutPanel1
			// 
			resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
			this.flowLayoutPanel1.Name = "flowLayoutPanel1";
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.groupBox1);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.nudYAxisMinimum);
			this.groupBox2.Controls.Add(this.nudYAxisMaximum);
			this.groupBox2.Controls.Add(this.rbYAxisAuto);
			this.groupBox2.Controls.Add(this.rbYAxisScale);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// nudYAxisMinimum
			// 
			resources.ApplyResources(this.nudYAxisMinimum, "nudYAxisMinimum");
			this.nudYAxisMinimum.Name = "nudYAxisMinimum";
			this.nudYAxisMinimum.TabStop = false;
			this.nudYAxisMinimum.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudYAxisMinimum.ValueChanged += new System.EventHandler(this.NumericUpDown2_ValueChanged);
			// 
			// nudYAxisMaximum
			// 
			resources.ApplyResources(this.nudYAxisMaximum, "nudYAxisMaximum");
			this.nudYAxisMaximum.Name = "nudYAxisMaximum";
			this.nudYAxisMaximum.TabStop = false;
			this.nudYAxisMaximum.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
			this.nudYAxisMaximum.ValueChanged += new System.EventHandler(this.NumericUpDown1_ValueChanged);
			// 
			// rbYAxisAuto
			// 
			resources.ApplyResources(this.rbYAxisAuto, "rbYAxisAuto");
			this.rbYAxisAuto.Checked = true;
			this.rbYAxisAuto.Name = "rbYAxisAuto";
			this.rbYAxisAuto.TabStop = true;
			this.rbYAxisAuto.UseVisualStyleBackColor = true;
			this.rbYAxisAuto.CheckedChanged += new System.EventHandler(this.RbYAxis_CheckedChanged);
			// 
			// rbYAxisScale
			// 
			resources.ApplyResources(this.rbYAxisScale, "rbYAxisScale");
			this.rbYAxisScale.Name = "rbYAxisScale";
			this.rbYAxisScale.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.rbXAxisAuto);
			this.groupBox1.Controls.Add(this.dtpEnd);
			this.groupBox1.Controls.Add(this.dtpStart);
			this.groupBox1.Controls.Add(this.rbXAxisScale);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// rbXAxisAuto
			// 
			resources.ApplyResources(this.rbXAxisAuto, "rbXAxisAuto");
			this.rbXAxisAuto.Checked = true;
			this.rbXAxisAuto.Name = "rbXAxisAuto";
			this.rbXAxisAuto.TabStop = true;
			this.rbXAxisAuto.Tag = "3";
			this.rbXAxisAuto.UseVisualStyleBackColor = true;
			this.rbXAxisAuto.CheckedChanged += new System.EventHandler(this.RbXAxis_CheckChanged);
			// 
			// dtpEnd
			// 
			resources.ApplyResources(this.dtpEnd, "dtpEnd");
			this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.TabStop = false;
			this.dtpEnd.ValueChanged += new System.EventHandler(this.DtpEnd_ValueChanged);
			// 
			// dtpStart
			// 
			resources.ApplyResources(this.dtpStart, "dtpStart");
			this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.TabStop = false;
			this.dtpStart.ValueChanged += new System.EventHandler(this.DtpStart_ValueChanged);
			// 
			// rbXAxisScale
			// 
			resources.ApplyResources(this.rbXAxisScale, "rbXAxisScale");
			this.rbXAxisScale.Name = "rbXAxisScale";
			this.rbXAxisScale.Tag = "2";
			this.rbXAxisScale.UseVisualStyleBackColor = true;
			this.rbXAxisScale.CheckedChanged += new System.EventHandler(this.RbXAxis_CheckChanged);
			// 
			// chart1
			// 
			resources.ApplyResources(this.chart1, "chart1");
			chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
			chartArea1.AxisX.LabelStyle.Format = "HH:mm:ss";
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			this.chart1.Name = "chart1";
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslElements,
            this.tsslPath});
			this.statusStrip1.Name = "statusStrip1";
			// 
			// tsslElements
			// 
			resources.ApplyResources(this.tsslElements, "tsslElements");
			this.tsslElements.BackColor = System.Drawing.SystemColors.Control;
			this.tsslElements.Name = "tsslElements";
			// 
			// tsslPath
			// 
			resources.ApplyResources(this.tsslPath, "tsslPath");
			this.tsslPath.BackColor = System.Drawing.SystemColors.Control;
			this.tsslPath.Name = "tsslPath";
			this.tsslPath.Spring = true;
			// 
			// progressIndicator1
			// 
			resources.ApplyResources(this.progressIndicator1, "progressIndicator1");
			this.progressIndicator1.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(23)))), ((int)(((byte)(74)))), ((int)(((byte)(93)))));
			this.progressIndicator1.CircleSize = 0.8F;
			this.progressIndicator1.Name = "progressIndicator1";
			this.progressIndicator1.Percentage = 0F;
			// 
			// FormDataView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.progressIndicator1);
			this.Controls.Add(this.chart1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormDataView";
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudYAxisMinimum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudYAxisMaximum)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chart1)).EndInit();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem ladeSerieToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem speichereSerieToolStripMenuItem;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.DataVisualization.Charting.Chart chart1;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker dtpEnd;
		private System.Windows.Forms.DateTimePicker dtpStart;
		private System.Windows.Forms.RadioButton rbXAxisScale;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.NumericUpDown nudYAxisMinimum;
		private System.Windows.Forms.NumericUpDown nudYAxisMaximum;
		private System.Windows.Forms.RadioButton rbYAxisAuto;
		private System.Windows.Forms.RadioButton rbYAxisScale;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbXAxisAuto;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ToolStripMenuItem SaveDiaAsImgToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveDiaAsTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem cSVToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem excelTSMItem;
		private Belsator.Controls.ProgressIndicator progressIndicator1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsslElements;
		private System.Windows.Forms.ToolStripStatusLabel tsslPath;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadTempLogSW;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadTempLogHW;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadEdgeLog;

		#endregion Vom Designer generierter Code
	}
}
