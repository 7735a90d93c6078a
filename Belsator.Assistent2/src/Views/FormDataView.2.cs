/*
 * Shows imported time series in a chart, lets the user bound both axes, and exports the series as
 * CSV text, an Excel workbook or a PNG that includes the legend. Data files are read off the UI
 * thread by LoadDataAsync, and SetNewData then turns the result into the current data set. That
 * data set is shared through the data field: the export handlers read it, the axis handlers read
 * its dates, and Dispose releases it. Export methods return false on failure, and their callers
 * turn that into an error message. The start/end pickers and the min/max boxes correct each other
 * so that the start stays below the end and the minimum below the maximum.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Utilities;
using Belsator.Device.Controls;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Interface;
using Belsator.IO.Import;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using OfficeOpenXml;

namespace Belsator.Assistent2.Views
{
	public class FormDataView : System.Windows.Forms.Form
	{
		private readonly Properties.Settings settings;

		/// <summary>
		/// Logging context; its Task value tags progress messages and Stack(...) tags error reports
		/// with the failing method name.
		/// </summary>
		private readonly Source source;
		/// <summary>
		/// Data set currently shown; null until the first successful load, replaced only by
		/// SetNewData and disposed together with the form.
		/// </summary>
		private Data data;

		public FormDataView()
		{
			InitializeComponent();

			source = new Source(nameSpace: "FormDataView", task: "Daten");
			settings = Properties.Settings.Default;
			// Status strip drawing is delegated to a custom renderer; tsslElements and tsslPath
			// live on this strip.
			statusStrip1.Renderer = new ToolStripStatusLabelRenderer();
		}

		private async void CsvToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Title = Properties.Resources.TextSpeichernCaption;
					sfd.InitialDirectory = settings.DataPath;
					sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "csv";
					// Before any load, data is null, so this throws and the catch below shows the
					// save error instead of a dialog.
					sfd.FileName = data.Name; // Dateiname aus Überschrift des Diagramms
					// Cancelling the dialog leaves the file, the remembered folder and the message
					// untouched.
					if (sfd.ShowDialog() == DialogResult.OK)
					{
						//in Text Datei speichern
						if (!await Task.Run(() => SaveTextFile(sfd.FileName))) //async
							throw new InvalidOperationException();

						//ersten Teil des Pfades für das nächste Speichern merken
						settings.DataPath = System.IO.Path.GetDirectoryName(sfd.FileName);

						MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin, Properties.Resources.TextSpeichernCaption);
					}
				}
			}
			catch (Exception msg)
			{
				Logger.ShowError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), Properties.Resources.DateiSpeichernFehler, msg.Message);
			}
		}

		private async void ExcelTSMItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Title = Properties.Resources.ExcelSpeichernCaption;
					sfd.InitialDirectory = settings.DataPath;
					sfd.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "xlsx";
					sfd.FileName = data.Name; // Dateiname aus Überschrift des Diagramms
					// Mirrors the CSV handler, except that SaveExcelFile writes an xlsx workbook.
					if (sfd.ShowDialog() == DialogResult.OK)
					{
						//in Excel Datei speichern
						if (!await Task.Run(() => SaveExcelFile(sfd.FileName))) //async
							throw new InvalidOperationException();

						//ersten Teil des Pfades für das nächste Speichern merken
						settings.DataPath = System.IO.Path.GetDirectoryName(sfd.FileName);

						MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin, Properties.Resources.ExcelSpeichernCaption);
					}
				}
			}
			catch (Exception msg)
			{
				Logger.ShowError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), Properties.Resources.DateiSpeichernFehler, msg.Message);
			}
		}

		/// <summary>
		///     auf Klick des Menuitem das Diaramm in eine Image Datei speichern
		/// </summary>
		private void SaveDiaAsImg_Click(object sender, EventArgs e)
		{
			try
			{
				using (SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Title = Properties.Resources.ImageSpeichernCaption;
					sfd.InitialDirectory = settings.DataPath;
					sfd.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "png";
					sfd.FileName = data.Name; // Dateiname aus Überschrift des Diagramms
					// The chart is first written to the chosen path as a PNG, then read back and
					// overwritten by the combined picture.
					if (sfd.ShowDialog() == DialogResult.OK)
					{
						//chart als Image abspeichern
						Logger.WriteMessage(source.Task, DiagramDict.ExportImageTemps);
						chart1.SaveImage(sfd.FileName, ChartImageFormat.Png);

						//Bild neue erstellen mit Diagramm und Legende
						Image imageDia = Image.FromFile(sfd.FileName);
						// The legend panel is rendered at its current on-screen size, so the
						// exported legend matches what the user sees.
						Bitmap bmpLegends = new Bitmap(flowLayoutPanel1.Width, flowLayoutPanel1.Height);
						flowLayoutPanel1.DrawToBitmap(bmpLegends, new Rectangle(0, 0, bmpLegends.Width, bmpLegends.Height));
						// The combined image places the legend to the right of the chart, e.g. a
						// 800x400 chart and a 200x300 legend give 1000x400, with the legend drawn
						// at x=800, y=(400-300)/2=50.
						Size combinedSize = new Size(imageDia.Width + bmpLegends.Width, imageDia.Height);
						using (Bitmap combinedImageBitmap = new Bitmap(combinedSize.Width, combinedSize.Height))

						//Bilder kombinieren und auf der Festplatte speichern
						using (Graphics g = Graphics.FromImage(combinedImageBitmap))
						{
							g.DrawImage(imageDia, 0, 0, imageDia.Width, imageDia.Height);
							g.FillRectangle(Brushes.White, imageDia.Width, 0, bmpLegends.Width, imageDia.Height); //sonst hintergrund für flowLayoutPanel schwarz
							g.DrawImage(bmpLegends, imageDia.Width, (imageDia.Height - bmpLegends.Height) / 2, bmpLegends.Width, bmpLegends.Height);
							// The file image must be released before Save, because Image.FromFile
							// keeps the file open and saving to the same path would otherwise
							// fail.
							imageDia.Dispose();
							bmpLegends.Dispose();
							combinedImageBitmap.Save(sfd.FileName);
						}

						//ersten Teil des Pfades für das nächste Speichern merken
						settings.DataPath = System.IO.Path.GetDirectoryName(sfd.FileName);

						MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin, Properties.Resources.ImageSpeichernCaption);
					}
				}
			}
			catch (Exception msg)
			{
				Logger.ShowError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), Properties.Resources.DateiSpeichernFehler, msg.Message);
			}
		}

		private async void TsmiLoadCsv_Click(object sender, EventArgs e)
		{
			// Kept outside the try so that the background lambda below can capture the chosen
			// path.
			string filePath = string.Empty;

			try
			{
				//lade datei mit openfiledialog
				using (OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Title = Properties.Resources.TextLoadCaption;
					ofd.InitialDirectory = settings.DataPath;
					ofd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
					ofd.FilterIndex = 1;

					// Cancelling returns before anything is cleared, so the currently shown data
					// stays intact, and the finally block only stops an idle indicator.
					if (ofd.ShowDialog() == DialogResult.OK)
					{
						filePath = ofd.FileName;

						//Dateipfad, in den Statusleiste eintragen
						tsslPath.Text = filePath;

						//ersten Teil des Pfades für das nächste lade merken
						settings.DataPath = System.IO.Path.GetDirectoryName(filePath);
					}
					else
						return;
				}

				//vorbereiten
				chart1.Series.Clear();
				// The list copy is needed because disposing a control removes it from its parent's
				// Controls collection, which would otherwise change while it is being enumerated.
				foreach (System.Windows.Forms.Control c in flowLayoutPanel1.Controls.Cast<System.Windows.Forms.Control>().ToList()) c.Dispose();
				flowLayoutPanel1.Controls.Clear();
				// Axis controls stay disabled until SetNewData succeeds; if loading throws, the
				// chart stays empty and they remain disabled while data still points at the
				// previous set.
				groupBox1.Enabled = false;
				groupBox2.Enabled = false;
				progressIndicator1.Visible = true;
				progressIndicator1.Start();

				// The reader type picks TextImport here; parsing runs on a thread-pool thread so
				// the progress indicator keeps animating.
				Data newData = await Task.Run(() => LoadDataAsync(filePath, typeof(TextImport))); // async
				// Keeps the progress indicator visible two more seconds before the chart is
				// rebuilt.
				await Task.Delay(2000);

				SetNewData(newData);
			}
			catch (Exception msg)
			{
				Logger.ShowError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), Properties.Resources.DateiLadeFehler, msg.Message);
			}
			finally
			{
				progressIndicator1.Stop();
				progressIndicator1.Visible = false;
			}
		}

		/// <summary>
		/// Same flow as TsmiLoadCsv_Click, but the file is parsed by ExcelImport.
		/// </summary>
		private async void TsmiLoadExcel_Click(object sender, EventArgs e)
		{
			string filePath = string.Empty;

			try
			{
				//lade datei mit openfiledialog
				using (OpenFileDialog ofd = new OpenFileDialog())
				{
					ofd.Title = Properties.Resources.ExcelLoadCaption;
					ofd.InitialDirectory = settings.DataPath;
					ofd.Filter = "Excel files (*xlsx)|*.xlsx|All files (*.*)|*.*";
					ofd.FilterIndex = 1;

					if (ofd.ShowDialog() == DialogResult.OK)
					{
						filePath = ofd.FileName;

						//Dateipfad, in den Statusleiste eintragen
						tsslPath.Text = filePath;

						//ersten Teil des Pfades für das nächste lade merken
						settings.DataPath = System.IO.Path.GetDirectoryName(filePath);
					}
					else
						return;
				}

				//vorbereiten
				chart1.Series.Clear();
				foreach (System.Windows.Forms.Control c in flowLayoutPanel1.Controls.Cast<System.Windows.Forms.Control>().ToList()) c.Dispose();
				flowLayoutPanel1.Controls.Clear();
				groupBox1.Enabled = false;
				groupBox2.Enabled = false;
				progressIndicator1.Visible = true;
				progressIndicator1.Start();

				Data newData = await Task.Run(() => LoadDataAsync(filePath, typeof(ExcelImport))); // async
				await Task.Delay(2000);

				SetNewData(newData);
			}
			catch (Exception msg)
			{
				Logger.ShowError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), Properties.Resources.DateiLadeFehler, msg.Message);
			}
			finally
			{
				progressIndicator1.Stop();
				progressIndicator1.Visible = false;
			}
		}

		/// <summary>
		///     DateTimePicker Endzeit
		/// </summary>
		/// <remarks>
		///     Zusammenhang zwischen Anfang und Ende sicherstellen
		/// </remarks>
		private void DtpEnd_ValueChanged(object sender, EventArgs e)
		{
			// A start at or after the new end is pulled to one second before it, e.g. end 10:00:00
			// with start 10:00:05 gives start 09:59:59. Setting dtpStart raises
			// DtpStart_ValueChanged, which then finds start < end and only updates the axis
			// minimum.
			if (dtpEnd.Value <= dtpStart.Value)
			{
				dtpStart.Value = dtpEnd.Value - new TimeSpan(0, 0, 1);
				chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
			}

			chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
		}

		/// <summary>
		///     DateTimePicker Anfangszeit
		/// </summary>
		/// <remarks>
		///     Zusammenhang zwischen Anfang und Ende sicherstellen
		/// </remarks>
		private void DtpStart_ValueChanged(object sender, EventArgs e)
		{
			// Counterpart of DtpEnd_ValueChanged: an end at or before the new start is pushed one
			// second past it.
			if (dtpStart.Value >= dtpEnd.Value)
			{
				dtpEnd.Value = dtpStart.Value + new TimeSpan(0, 0, 1);
				chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
			}

			chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
		}

		/// <summary>
		/// Handler of nudYAxisMaximum. The designer ranges make the correction always fit: the
		/// maximum box spans -199..350 and the minimum box spans -200..349, so maximum-1 never
		/// drops below -200. For example, max -5 with min 0 sets min to -6.
		/// </summary>
		private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			//sicherstellen, dass minimum < maximum ist
			if (nudYAxisMaximum.Value <= nudYAxisMinimum.Value)
				nudYAxisMinimum.Value = nudYAxisMaximum.Value - decimal.One;

			chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
		}

		/// <summary>
		/// Handler of nudYAxisMinimum; minimum+1 never exceeds the maximum box's upper limit of
		/// 350.
		/// </summary>
		private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			//sicherstellen, dass minimum < maximum ist
			if (nudYAxisMinimum.Value >= nudYAxisMaximum.Value)
				nudYAxisMaximum.Value = nudYAxisMinimum.Value + decimal.One;

			chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
		}

		/// <summary>
		/// Shared by rbXAxisScale (Tag "2") and rbXAxisAuto (Tag "3"). Both buttons raise the event
		/// on every switch, so only the button that became checked is acted on.
		/// </summary>
		private void RbXAxis_CheckChanged(object sender, EventArgs e)
		{
			if (sender is RadioButton rb)
			{
				if (rb.Checked)
				{
					switch (rb.Tag.ToString())
					{
						case "2":
							// 2 Datum Uhrzeit
							dtpStart.Value = data.StartDate;
							dtpEnd.Value = data.EndDate;
							chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
							chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
							dtpStart.Enabled = true;
							dtpEnd.Enabled = true;
							break;

						case "3":
							//3 automatisch
							chart1.ChartAreas[0].AxisX.Minimum = double.NaN;
							chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
							dtpStart.Enabled = false;
							dtpEnd.Enabled = false;
							break;

						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Wired only to rbYAxisAuto, which raises CheckedChanged both when it is checked and when
		/// rbYAxisScale takes over, so both cases arrive here.
		/// </summary>
		private void RbYAxis_CheckedChanged(object sender, EventArgs e)
		{
			if (rbYAxisAuto.Checked)
			{
				// 0 Messwert
				chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
				chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
				nudYAxisMaximum.Enabled = false;
				nudYAxisMinimum.Enabled = false;
			}
			else
			{
				// 1 Frei auswählbar
				try
				{
					// Switching to manual scaling starts from the current axis bounds, rounded
					// outward to whole numbers, e.g. -3.4..87.2 becomes -4..88.
					nudYAxisMinimum.Value = Math.Floor((decimal)chart1.ChartAreas[0].AxisY.Minimum);
					nudYAxisMaximum.Value = Math.Ceiling((decimal)chart1.ChartAreas[0].AxisY.Maximum);
				}
				catch
				{
					MessageCheckBox.ShowInfo(Properties.Resources.DiagramLimitString, Properties.Resources.DiagramLimitCaption);
					nudYAxisMinimum.Value = nudYAxisMinimum.Minimum;
					nudYAxisMaximum.Value = nudYAxisMaximum.Maximum;
				}

				chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
				chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
				nudYAxisMaximum.Enabled = true;
				nudYAxisMinimum.Enabled = true;
			}
		}

		/// <summary>
		/// Writes one header row (the date label, then each series name) and then one row per
		/// distinct timestamp of all series, in ascending order. A series with no point at a
		/// timestamp gets "---"; values get the number format "0.0". Returns false after logging on
		/// any exception.
		/// </summary>
		private bool SaveExcelFile(string fileName)
		{
			Data data = this.data;
			ReaderWriterLockSlim slim = new ReaderWriterLockSlim();
			slim.EnterWriteLock();

			try
			{
				//erzeuge eine Dictionary aller ChartLines
				List<Dictionary<double, double>> list = data.ChartLines.Select(s => s.Points.ToDictionary(p => p.XValue, p => p.YValues.First())).ToList();

				//überführe dies in eine Liste mit Zeitreihe
				List<double> times = list.SelectMany(dict => dict.Keys).Distinct().ToList();
				times.Sort();

				// in Excel Datei speichern
				Logger.WriteMessage(source.Task, DiagramDict.ExportExcelTemps);

				using (ExcelPackage pck = new ExcelPackage())
				{
					// xIndex counts rows and yIndex counts columns, both starting at 1 as EPPlus
					// cells do.
					int xIndex = 1;
					int yIndex = 1;

					pck.Workbook.Properties.Author = Properties.Resources.ExcelAuthor;
					pck.Workbook.Properties.Title = Properties.Resources.DiagramCaption;
					pck.Workbook.Properties.Subject = Properties.Resources.ExcelSubject;
					// The worksheet takes the data set's name, which is the file name of the
					// imported source.
					ExcelWorksheet ws = pck.Workbook.Worksheets.Add(data.Name);

					//Erste Zeile mit Namen beschreiben
					ws.Cells[xIndex, yIndex++].Value = Properties.Resources.Datum; //erste Spalte ist Datum

					foreach (Series line in data.ChartLines)
					{
						ws.Cells[xIndex, yIndex++].Value = line.Name;
					}

					xIndex++;

					//gehe ZeitDatenwerte durch, x-Wert ist das Datum, y-Werte sind in dict
					foreach (double time in times)
					{
						yIndex = 1; //nächste Zeile somit neue Datenreihe -> immer von erste Spalte anfangen
						// The timestamp is written as text with hundredths of a second rather than
						// as an Excel date value.
						ws.Cells[xIndex, yIndex++].Value = DateTime.FromOADate(time).ToString("dd.MM.yyyy HH:mm:ss.ff");

						//gehe alle Dictionary durch
						foreach (Dictionary<double, double> dict in list)
						{
							//hat Datum auch einen Messwert hinzugefügt
							//Ja -> excel Tabelle mit Zahlenwert füllen
							//Nein -> excel Tabelle mit "---" füllen
							if (dict.TryGetValue(time, out double yValue))
							{
								ws.Cells[xIndex, yIndex].Value = yValue;
								ws.Cells[xIndex, yIndex++].Style.Numberformat.Format = "0.0";
							}
							else
							{
								ws.Cells[xIndex, yIndex++].Value = "---";
							}
						}

						xIndex++;
					}

					//in Datei speichern
					FileInfo fi = new FileInfo(fileName);
					pck.SaveAs(fi);
				}


				return true;
			}
			catch (Exception)
			{
				Logger.WriteError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), ErrorDict.WriteTemps);
				return false;
			}
			finally
			{
				slim.ExitWriteLock();
			}
		}

		/// <summary>
		/// Produces the same table as SaveExcelFile, but as separator-delimited lines using
		/// settings.Seperator. A missing value leaves an empty field instead of "---". For example,
		/// with series A at t1 and t2 and series B at t2 only, the row for t1 ends with a value and
		/// then a bare separator.
		/// </summary>
		private bool SaveTextFile(string fileName)
		{
			Data data = this.data;
			ReaderWriterLockSlim slim = new ReaderWriterLockSlim();
			slim.EnterWriteLock();

			try
			{
				//erzeuge eine Dictionary aller ChartLines
				List<Dictionary<double, double>> list = data.ChartLines.Select(s => s.Points.ToDictionary(p => p.XValue, p => p.YValues.First())).ToList();

				//überführe dies in eine Liste mit Zeitreihe
				List<double> times = list.SelectMany(dict => dict.Keys).Distinct().ToList();
				times.Sort();

				// in Text Datei speichern
				Logger.WriteMessage(source.Task, DiagramDict.ExportTextTemps);

				// An existing file at the chosen path is replaced.
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName, false)) //false = überschreiben erlauben
				{
					//schreibe erste Zeile mit Spaltennamen
					System.Text.StringBuilder sb = new System.Text.StringBuilder(Properties.Resources.Datum);
					foreach (Series line in data.ChartLines)
					{
						sb.Append(settings.Seperator);
						sb.Append(line.Name);
					}

					//erste Zeile in Text speichern
					sw.WriteLine(sb.ToString());

					//gehe Zeitreihenwerte durch, x-Wert ist das Datum, y-Werte sind in dict
					foreach (double time in times)
					{
						//neue Zeile mit Datum
						string rowStr = DateTime.FromOADate(time).ToString("dd.MM.yyyy HH:mm:ss.ff");

						//gehe alle Dictionary durch
						foreach (Dictionary<double, double> dict in list)
						{
							//hat Datum auch einen Messwert hinzugefügt
							//Ja -> Text Datei mit Zahlenwert füllen
							//Nein -> nur Trennzeichen anfügen
							if (dict.TryGetValue(time, out double yValue))
							{
								// Invariant culture keeps a decimal point with one decimal, e.g.
								// 12.345 becomes "12.3", regardless of the user's locale.
								rowStr += settings.Seperator.ToString() + string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:F1}", yValue);
							}
							else
							{
								rowStr += settings.Seperator.ToString();
							}
						}

						//nach der Zeile Text Datei zeilenweise schreiben
						sw.WriteLine(rowStr);
					}
				}

				return true;
			}
			catch (Exception)
			{
				Logger.WriteError(source.Stack(System.Reflection.MethodBase.GetCurrentMethod().Name), ErrorDict.WriteTemps);
				return false;
			}
			finally
			{
				slim.ExitWriteLock();
			}
		}

		/// <summary>
		/// Any type other than ExcelImport falls back to the text reader.
		/// </summary>
		private IDataImport GetReader(Type t, string filePath)
		{
			if (t == typeof(ExcelImport))
				return new ExcelImport(filePath);
			else
				return new TextImport(filePath);
		}

		private async Task<Data> LoadDataAsync(string filePath, Type Reader)
		{
			// The reader is disposed when the method leaves, including when reading throws.
			using (var fileReader = GetReader(Reader, filePath))
			{
				//Zeitreihendaten aus Text impportieren und anzeigen
				var headerCols = fileReader.ReadHeader(); // First Header of File

				// One chart line is created per header column, so column i of each data row feeds
				// ChartLines[i].
				Data newData = new Data(name: System.IO.Path.GetFileNameWithoutExtension(filePath), dataNames: headerCols);

				int length = 0;
				foreach (DataRow data in fileReader.ReadData())
				{
					// Counts rows read, not points added, so a row with empty cells still counts
					// as one measuring point.
					length++; //wird für Messpunkt benötigt

					for (int i = 0; i < data.Values.Count; i++)
					{
						// Null cells are skipped, which leaves gaps in that series that the export
						// methods later fill with "---" or an empty field.
						if (data.Values[i] != null) //add data points only if data exists
							newData.ChartLines[i].Points.AddXY(data.Timestamp, data.Values[i]);
					}
				}

				newData.Length = length;
				// The date range is taken from the reader after all rows are consumed rather than
				// computed from the points.
				newData.StartDate = fileReader.StartDate;
				newData.EndDate = fileReader.EndDate;
				return newData;
			}
		}

		/// <summary>
		/// Must run on the UI thread. It makes newData the current set, updates the window title
		/// and point count, bounds the pickers to the data's span, re-enables the axis controls and
		/// fills the chart and legend.
		/// </summary>
		private void SetNewData(Data newData)
		{
			data = newData;

			//Überschrift Diagramm
			Text = data.Name;
			tsslElements.Text = data.Length.ToString() + Properties.Resources.MeasurePoint;

			//wann anfang data < ende data -> ergänze etwas sek zu min und max values
			if (data.StartDate > dtpEnd.Value)
			{
				// Start picker range is [StartDate-1s, EndDate-1s] and end picker range is
				// [StartDate+1s, EndDate+1s], so each picker can move one second past the data
				// while the other stays inside it.
				dtpStart.MaxDate = data.EndDate - new TimeSpan(0, 0, 1);
				dtpEnd.MaxDate = data.EndDate + new TimeSpan(0, 0, 1);

				dtpStart.MinDate = data.StartDate - new TimeSpan(0, 0, 1);
				dtpEnd.MinDate = data.StartDate + new TimeSpan(0, 0, 1);
			}
			else
			{
				dtpStart.MinDate = data.StartDate - new TimeSpan(0, 0, 1);
				dtpEnd.MinDate = data.StartDate + new TimeSpan(0, 0, 1);

				dtpStart.MaxDate = data.EndDate - new TimeSpan(0, 0, 1);
				dtpEnd.MaxDate = data.EndDate + new TimeSpan(0, 0, 1);
			}

			// Assigning these values fires the picker handlers, which also set the X axis limits
			// to the data's span.
			dtpStart.Value = data.StartDate;
			dtpEnd.Value = data.EndDate;

			groupBox1.Enabled = true;
			groupBox2.Enabled = true;

			//Diagrammoptionen einstellen
			chart1.Series.Clear();
			foreach (Series ser in data.ChartLines)
			{
				chart1.Series.Add(ser);
				// Each series gets one legend item; these are the controls disposed again before
				// the next load.
				flowLayoutPanel1.Controls.Add(new ChannelLegendItem(ser));
			}

			// Forces the axes to recompute after the series change, so later reads of
			// AxisY.Minimum and AxisY.Maximum reflect the new data.
			chart1.ChartAreas[0].RecalculateAxesScale();
		}

		#region Designer

		protected override void Dispose(bool disposing)
		{
			// The chart's series come from data.ChartLines, so they are detached from the chart
			// before data disposes them.
			chart1.Series.Clear();

			if(data != null)
				data.Dispose();

			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls and wires their events. Both X-axis radio buttons share
		/// RbXAxis_CheckChanged, while for the Y axis only rbYAxisAuto has a handler, and
		/// nudYAxisMaximum starts at 100.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDataView));
			System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.ladeSerieToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLoadCsv = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiLoadExcel = new System.Windows.Forms.ToolStripMenuItem();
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
			this.menuStrip1.BackColor = System.Drawing.Color.White;
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ladeSerieToolStripMenuItem,
            this.speichereSerieToolStripMenuItem});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			// 
			// ladeSerieToolStripMenuItem
			// 
			this.ladeSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.ladeSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLoadCsv,
            this.tsmiLoadExcel});
			this.ladeSerieToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.ordner;
			this.ladeSerieToolStripMenuItem.Name = "ladeSerieToolStripMenuItem";
			resources.ApplyResources(this.ladeSerieToolStripMenuItem, "ladeSerieToolStripMenuItem");
			// 
			// tsmiLoadCsv
			// 
			this.tsmiLoadCsv.Image = global::Belsator.Assistent2.Properties.Resources.css;
			this.tsmiLoadCsv.Name = "tsmiLoadCsv";
			resources.ApplyResources(this.tsmiLoadCsv, "tsmiLoadCsv");
			this.tsmiLoadCsv.Click += new System.EventHandler(this.TsmiLoadCsv_Click);
			// 
			// tsmiLoadExcel
			// 
			this.tsmiLoadExcel.Image = global::Belsator.Assistent2.Properties.Resources.excel;
			this.tsmiLoadExcel.Name = "tsmiLoadExcel";
			resources.ApplyResources(this.tsmiLoadExcel, "tsmiLoadExcel");
			this.tsmiLoadExcel.Click += new System.EventHandler(this.TsmiLoadExcel_Click);
			// 
			// speichereSerieToolStripMenuItem
			// 
			this.speichereSerieToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.speichereSerieToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SaveDiaAsImgToolStripMenuItem,
            this.SaveDiaAsTextToolStripMenuItem});
			this.speichereSerieToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.save;
			this.speichereSerieToolStripMenuItem.Name = "speichereSerieToolStripMenuItem";
			resources.ApplyResources(this.speichereSerieToolStripMenuItem, "speichereSerieToolStripMenuItem");
			// 
			// SaveDiaAsImgToolStripMenuItem
			// 
			this.SaveDiaAsImgToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.bild;
			this.SaveDiaAsImgToolStripMenuItem.Name = "SaveDiaAsImgToolStripMenuItem";
			resources.ApplyResources(this.SaveDiaAsImgToolStripMenuItem, "SaveDiaAsImgToolStripMenuItem");
			this.SaveDiaAsImgToolStripMenuItem.Click += new System.EventHandler(this.SaveDiaAsImg_Click);
			// 
			// SaveDiaAsTextToolStripMenuItem
			// 
			this.SaveDiaAsTextToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cSVToolStripMenuItem,
            this.excelTSMItem});
			this.SaveDiaAsTextToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.text;
			this.SaveDiaAsTextToolStripMenuItem.Name = "SaveDiaAsTextToolStripMenuItem";
			resources.ApplyResources(this.SaveDiaAsTextToolStripMenuItem, "SaveDiaAsTextToolStripMenuItem");
			// 
			// cSVToolStripMenuItem
			// 
			this.cSVToolStripMenuItem.Image = global::Belsator.Assistent2.Properties.Resources.css;
			this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
			resources.ApplyResources(this.cSVToolStripMenuItem, "cSVToolStripMenuItem");
			this.cSVToolStripMenuItem.Click += new System.EventHandler(this.CsvToolStripMenuItem_Click);
			// 
			// excelTSMItem
			// 
			this.excelTSMItem.Image = global::Belsator.Assistent2.Properties.Resources.excel;
			this.excelTSMItem.Name = "excelTSMItem";
			resources.ApplyResources(this.excelTSMItem, "excelTSMItem");
			this.excelTSMItem.Click += new System.EventHandler(this.ExcelTSMItem_Click);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.flowLayoutPanel1);
			resources.ApplyResources(this.tabPage1, "tabPage1");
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
			this.tabPage2.Controls.Add(this.groupBox2);
			this.tabPage2.Controls.Add(this.groupBox1);
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.nudYAxisMinimum);
			this.groupBox2.Controls.Add(this.nudYAxisMaximum);
			this.groupBox2.Controls.Add(this.rbYAxisAuto);
			this.groupBox2.Controls.Add(this.rbYAxisScale);
			resources.ApplyResources(this.groupBox2, "groupBox2");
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
			this.nudYAxisMinimum.Maximum = new decimal(new int[] {
            349,
            0,
            0,
            0});
			this.nudYAxisMinimum.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            -2147483648});
			this.nudYAxisMinimum.Name = "nudYAxisMinimum";
			this.nudYAxisMinimum.TabStop = false;
			this.nudYAxisMinimum.ValueChanged += new System.EventHandler(this.NumericUpDown2_ValueChanged);
			// 
			// nudYAxisMaximum
			// 
			resources.ApplyResources(this.nudYAxisMaximum, "nudYAxisMaximum");
			this.nudYAxisMaximum.Maximum = new decimal(new int[] {
            350,
            0,
            0,
            0});
			this.nudYAxisMaximum.Minimum = new decimal(new int[] {
            199,
            0,
            0,
            -2147483648});
			this.nudYAxisMaximum.Name = "nudYAxisMaximum";
			this.nudYAxisMaximum.TabStop = false;
			this.nudYAxisMaximum.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.nudYAxisMaximum.ValueChanged += new System.EventHandler(this.NumericUpDown1_ValueChanged);
			// 
			// rbYAxisAuto
			// 
			this.rbYAxisAuto.Checked = true;
			resources.ApplyResources(this.rbYAxisAuto, "rbYAxisAuto");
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
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.rbXAxisAuto);
			this.groupBox1.Controls.Add(this.dtpEnd);
			this.groupBox1.Controls.Add(this.dtpStart);
			this.groupBox1.Controls.Add(this.rbXAxisScale);
			resources.ApplyResources(this.groupBox1, "groupBox1");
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
			this.rbXAxisAuto.Checked = true;
			resources.ApplyResources(this.rbXAxisAuto, "rbXAxisAuto");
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
			chartArea1.AxisX.IntervalType = System.Windows.Forms.DataVisualization.Charting.DateTimeIntervalType.Seconds;
			chartArea1.AxisX.LabelStyle.Format = "HH:mm:ss";
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			resources.ApplyResources(this.chart1, "chart1");
			this.chart1.Name = "chart1";
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslElements,
            this.tsslPath});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			// 
			// tsslElements
			// 
			this.tsslElements.BackColor = System.Drawing.SystemColors.Control;
			this.tsslElements.Name = "tsslElements";
			resources.ApplyResources(this.tsslElements, "tsslElements");
			// 
			// tsslPath
			// 
			this.tsslPath.BackColor = System.Drawing.SystemColors.Control;
			this.tsslPath.Name = "tsslPath";
			resources.ApplyResources(this.tsslPath, "tsslPath");
			this.tsslPath.Spring = true;
			// 
			// progressIndicator1
			// 
			resources.ApplyResources(this.progressIndicator1, "progressIndicator1");
			this.progressIndicator1.CircleColor = System.Drawing.Color.FromArgb(((int)(((byte)(220)))), ((int)(((byte)(12)))), ((int)(((byte)(21)))));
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

		private System.ComponentModel.IContainer components = null;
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
		/// <summary>
		/// Spinning indicator shown only while a file is loading and hidden again in the load
		/// handlers' finally blocks.
		/// </summary>
		private Controls.ProgressIndicator progressIndicator1;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel tsslElements;
		private System.Windows.Forms.ToolStripStatusLabel tsslPath;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadCsv;
		private System.Windows.Forms.ToolStripMenuItem tsmiLoadExcel;

		#endregion
	}
}
