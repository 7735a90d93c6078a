/*
 * Shows a shared Diagram's chart lines in a chart with one legend item per line, and lets the user
 * add and remove lines, set the axis ranges, and export the data as PNG, CSV or Excel. The
 * constructor moves the diagram's series into the chart and prepares a timer that ticks at the
 * diagram's interval. The X-axis radio buttons switch between rolling, fixed and automatic modes,
 * and the timer either slides the rolling window's left edge or keeps the date pickers' limits in
 * step with the diagram's end. Lines added here are tracked in newChartLines so that Dispose can
 * take them out of the diagram again. The CSV and Excel exports read their values through
 * diagram.Dequeue on a worker thread, while the PNG export runs on the UI thread.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Assistent2.Properties;
using Belsator.Device.Controls;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Views;
using OfficeOpenXml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using Source = Belsator.Utilities.Source;

namespace Belsator.Assistent2.Views
{
	/// <summary>
	/// Implements INotifyPropertyChanged so the time picker's binding to RollingTime also sees
	/// changes made from code.
	/// </summary>
	public class FormDiagram : Form, INotifyPropertyChanged
	{
		/// <summary>
		/// Enabled in rolling and fixed modes and disabled in automatic mode and on closing; each
		/// tick runs ReadTempEvent.
		/// </summary>
		private readonly System.Timers.Timer rolling_temp_caller;
		/// <summary>
		/// Shared Settings.Default instance: DataPath is the folder the save dialogs open in and is
		/// updated after each successful save; Seperator splits the CSV columns.
		/// </summary>
		private readonly Belsator.Assistent2.Properties.Settings settings;
		private readonly Source source;

		/// <summary>
		/// The caller's diagram, shared rather than copied, so adding or removing lines here
		/// changes it too; Dispose sets this to null.
		/// </summary>
		private Diagram diagram;
		/// <summary>
		/// Holds the legend items only for lines added in this window, not for the diagram's own
		/// lines.
		/// </summary>
		private Belsator.Assistent2.Utilities.LegendItemIterator newChartLines;
		/// <summary>
		/// Backing field for RollingTime, the width of the rolling X window.
		/// </summary>
		private TimeSpan rollingTime;

		private IContainer components = null;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem neueSerieToolStripMenuItem;
		private ToolStripMenuItem speichereSerieToolStripMenuItem;
		private TabControl tabControl1;
		private TabPage tabPage1;
		private TabPage tabPage2;
		private Chart chart1;
		private FlowLayoutPanel flowLayoutPanel1;
		private GroupBox groupBox1;
		private DateTimePicker dtpEnd;
		private DateTimePicker dtpStart;
		private RadioButton rbXAxisScale;
		private Belsator.Controls.TimePicker timePicker1;
		private RadioButton rbXAxisRoll;
		private GroupBox groupBox2;
		private NumericUpDown nudYAxisMinimum;
		private NumericUpDown nudYAxisMaximum;
		private RadioButton rbYAxisAuto;
		private RadioButton rbYAxisScale;
		private Label label2;
		private Label label1;
		private RadioButton rbXAxisAuto;
		private Label label4;
		private Label label3;
		private ToolStripMenuItem SaveDiaAsImgToolStripMenuItem;
		private ToolStripMenuItem SaveDiaAsTextToolStripMenuItem;
		private ToolStripMenuItem cSVToolStripMenuItem;
		private ToolStripMenuItem excelTSMItem;

		public event PropertyChangedEventHandler PropertyChanged;

		public FormDiagram(Diagram diagram)
		{
			// Must run first, because every control field used below is created there; Name is
			// also set there, so source gets "FormDiagram".
			InitializeComponent();
			this.diagram = diagram;

			settings = Belsator.Assistent2.Properties.Settings.Default;

			Text = diagram.Name;
			source = new Source(nameof(FormDiagram), Name);
			newChartLines = new Belsator.Assistent2.Utilities.LegendItemIterator(diagram.ChartLines.Count);

			// The rolling window spans 30 sampling intervals, e.g. a 2 s interval gives a 60 s
			// window.
			rollingTime = new TimeSpan(diagram.Interval.Ticks * 30);

			// Start may go one second below the diagram start and end must stay one second above
			// it, so the two pickers can always keep start before end.
			dtpStart.MinDate = diagram.StartDate - new TimeSpan(0, 0, 1);
			dtpEnd.MinDate = diagram.StartDate + new TimeSpan(0, 0, 1);

			// Drops the designer's placeholder series before adding the diagram's lines.
			chart1.Series.Clear();
			// The diagram's own lines get a ChannelLegendItem with no LineRemove subscription, so
			// only lines added in this window can be removed here.
			foreach (Series line in this.diagram.ChartLines)
			{
				chart1.Series.Add(line);
				flowLayoutPanel1.Controls.Add(new ChannelLegendItem(line));
			}

			// Elapsed is raised on a thread-pool thread; ReadTempEvent marshals back to the UI
			// thread.
			rolling_temp_caller = new System.Timers.Timer();
			rolling_temp_caller.Elapsed += ReadTempEvent;
			rolling_temp_caller.AutoReset = true;
			// System.Timers.Timer rejects an interval of zero or less, so the diagram's interval
			// must be positive.
			rolling_temp_caller.Interval = diagram.Interval.TotalMilliseconds;
		}

		/// <summary>
		/// Only lines added in this window are removed from the shared diagram, so its own lines
		/// survive closing. They are taken off before Clear, while both collections still hold
		/// them.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			foreach (AlgebraicChartLine s in newChartLines.Select(li => li.Line))
			{
				diagram.ChartLines.Remove(s);
				chart1.Series.Remove(s);
			}
			// Clear then detaches the diagram's own lines from this chart; they stay in
			// diagram.ChartLines.
			chart1.Series.Clear();
			diagram = null;

			newChartLines.Clear();
			newChartLines = null;

			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// CallerMemberName supplies "RollingTime" when this is called from the setter, which
		/// matches the binding's data member.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

		public TimeSpan RollingTime
		{
			get { return rollingTime; }
			set
			{
				// The equality check keeps the binding's write-back of an unchanged value from
				// raising another change.
				if (rollingTime != value)
				{
					rollingTime = value;
					OnPropertyChanged();
				}
			}
		}

		/// <summary>
		/// The dialog, the await and the messages all stay on the UI thread; a failure from the
		/// dialog, the save or the settings update ends in the catch and is shown as one save
		/// error.
		/// </summary>
		private async void CsvToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Title = Resources.TextSpeichernCaption;
					sfd.InitialDirectory = settings.DataPath;
					sfd.Filter = "CSV files (*.csv)|*.csv|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "csv";
					sfd.FileName = diagram.Name;

					if (sfd.ShowDialog() == DialogResult.OK)
					{
						// Writing runs off the UI thread. A false result is turned into an
						// exception so it reaches the shared error message, and DataPath changes
						// only after a successful save.
						if (await Task.Run(() => SaveTextFile(sfd.FileName)))
						{
							settings.DataPath = System.IO.Path.GetDirectoryName(sfd.FileName);
							MessageCheckBox.ShowAgreement(Resources.DateiSpeichernFin, Resources.TextSpeichernCaption);
						}
						else
							throw new InvalidOperationException();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Resources.DateiSpeichernFehler, ex.Message);
			}
		}

		private void DtpEnd_ValueChanged(object sender, EventArgs e)
		{
			// Keeps start at least one second before end. Setting dtpStart re-enters
			// DtpStart_ValueChanged, which then finds start < end and only updates the minimum.
			if (dtpEnd.Value <= dtpStart.Value)
			{
				dtpStart.Value = dtpEnd.Value - new TimeSpan(0, 0, 1);
				chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
			}
			chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
		}

		/// <summary>
		/// Mirrors DtpEnd_ValueChanged. For example, with end at 12:00:03, moving start to 12:00:05
		/// sets end to 12:00:06, and then AxisX runs from 12:00:05 to 12:00:06.
		/// </summary>
		private void DtpStart_ValueChanged(object sender, EventArgs e)
		{
			if (dtpStart.Value >= dtpEnd.Value)
			{
				dtpEnd.Value = dtpStart.Value + new TimeSpan(0, 0, 1);
				chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
			}
			chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
		}

		/// <summary>
		/// Same flow as the CSV export, with SaveExcelFile as the worker and the Excel caption in
		/// the messages.
		/// </summary>
		private async void ExcelTSMItem_Click(object sender, EventArgs e)
		{
			try
			{
				using (SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Title = Resources.ExcelSpeichernCaption;
					sfd.InitialDirectory = settings.DataPath;
					sfd.Filter = "Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "xlsx";
					sfd.FileName = diagram.Name;

					if (sfd.ShowDialog() == DialogResult.OK)
					{
						if (await Task.Run(() => SaveExcelFile(sfd.FileName)))
						{
							settings.DataPath = System.IO.Path.GetDirectoryName(sfd.FileName);
							MessageCheckBox.ShowAgreement(Resources.DateiSpeichernFin, Resources.ExcelSpeichernCaption);
						}
						else
							throw new InvalidOperationException();
					}
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Resources.DateiSpeichernFehler, ex.Message);
			}
		}

		/// <summary>
		/// Stops the timer so it no longer marshals ticks onto the closing window.
		/// </summary>
		private void FormDiagram_FormClosing(object sender, FormClosingEventArgs e) => rolling_temp_caller.Enabled = false;

		/// <summary>
		/// Two-way binding: the picker writes RollingTime as the user edits, and OnPropertyChanged
		/// pushes code changes back to the picker.
		/// </summary>
		private void FormDiagram_Load(object sender, EventArgs e) => timePicker1.DataBindings.Add("Value", this, nameof(RollingTime), false, DataSourceUpdateMode.OnPropertyChanged);

		private void LegendItem_LineRemove(object sender, EventArgs e)
		{
			try
			{
				Logger.WriteMessage(source.Task, DiagramDict.RemoveSeries);

				// Only AlgebraicLegendItem senders work; any other sender gives null, and the
				// resulting exception is shown through the catch.
				var item = sender as AlgebraicLegendItem;

				// The line is taken out of the diagram, the chart, the panel and the tracking list
				// before the item is disposed; once it is gone from newChartLines, Dispose will
				// not try to remove it a second time.
				diagram.ChartLines.Remove(item.Line);
				chart1.Series.Remove(item.Line);
				flowLayoutPanel1.Controls.Remove(item);

				newChartLines.Remove(item);
				item.Dispose();
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Resources.LeiderError, ex.Message);
			}
		}

		private void NeueSerieToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				// The dialog gets the diagram's channels as IChannel; Cast throws if any element
				// is of another type, and the catch shows that error.
				using (NewSeries newSeries = new NewSeries(diagram.Channels.Cast<IChannel>().ToList()))
				{
					if (newSeries.ShowDialog(this) == DialogResult.OK)
					{
						Logger.WriteMessage(source.Task, DiagramDict.AddSeries);
						// Built from the name and channel chosen in the dialog, after it returned
						// OK.
						AlgebraicChartLine series = new AlgebraicChartLine(newSeries.SeriesName, newSeries.Channel);
						diagram.ChartLines.Add(series);
						chart1.Series.Add(series);
						// Registering the item here is what lets Dispose remove this line from the
						// diagram later.
						var item = newChartLines.GetAndAdd(series);
						item.LineRemove += LegendItem_LineRemove;
						flowLayoutPanel1.Controls.Add(item);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Resources.LeiderError, ex.Message);
			}
		}

		/// <summary>
		/// For example, lowering the maximum to 20 while the minimum is 25 sets the minimum to 19;
		/// that re-enters NumericUpDown2_ValueChanged, which finds 19 &lt; 20 and only sets
		/// AxisY.Minimum.
		/// </summary>
		private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
		{
			// Maximum ranges -199..350 and minimum -200..349, so max - 1 and min + 1 always stay
			// inside the other control's range.
			if (nudYAxisMaximum.Value <= nudYAxisMinimum.Value)
			{
				nudYAxisMinimum.Value = nudYAxisMaximum.Value - 1;
			}
			chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
		}

		/// <summary>
		/// Mirror of NumericUpDown1_ValueChanged for the lower bound.
		/// </summary>
		private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
		{
			if (nudYAxisMinimum.Value >= nudYAxisMaximum.Value)
			{
				nudYAxisMaximum.Value = nudYAxisMinimum.Value + 1;
			}
			chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
		}

		/// <summary>
		/// Tag "1" is rolling, "2" is a fixed range and "3" is automatic.
		/// </summary>
		private void RbXAxis_CheckChanged(object sender, EventArgs e)
		{
			RadioButton rb = sender as RadioButton;
			// The button being unchecked raises the same event, so only the newly checked button
			// acts.
			if (rb.Checked)
			{
				switch (rb.Tag.ToString())
				{
					case "1":
						var now = DateTime.Now;
						// For example, a 60 s RollingTime at 12:00:00 gives a left edge of
						// 11:59:00 as an OLE Automation date.
						chart1.ChartAreas[0].AxisX.Minimum = now.Subtract(RollingTime).ToOADate();
						// NaN leaves the right end to the chart; the timer moves only the left
						// end.
						chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
						rolling_temp_caller.Enabled = true;
						timePicker1.Enabled = true;
						dtpStart.Enabled = false;
						dtpEnd.Enabled = false;
						break;

					case "2":
						dtpStart.Value = diagram.StartDate;
						// Clamped because a DateTimePicker throws when Value exceeds MaxDate.
						dtpEnd.Value = diagram.EndDate > dtpEnd.MaxDate ? dtpEnd.MaxDate : diagram.EndDate;
						chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
						chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
						// The timer stays on in fixed mode so the pickers' MaxDate follows the
						// growing EndDate.
						rolling_temp_caller.Enabled = true;
						timePicker1.Enabled = false;
						dtpStart.Enabled = true;
						dtpEnd.Enabled = true;
						break;

					case "3":
						// NaN on both ends hands X scaling back to the chart.
						chart1.ChartAreas[0].AxisX.Minimum = double.NaN;
						chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
						rolling_temp_caller.Enabled = false;
						timePicker1.Enabled = false;
						dtpStart.Enabled = false;
						dtpEnd.Enabled = false;
						break;

					// A Tag other than "1", "2" or "3" changes nothing.
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Wired only to rbYAxisAuto, but it fires on uncheck too, so the else branch is the switch
		/// to manual scaling.
		/// </summary>
		private void RbYAxis_CheckedChanged(object sender, EventArgs e)
		{
			if (rbYAxisAuto.Checked)
			{
				chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
				chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
				nudYAxisMaximum.Enabled = false;
				nudYAxisMinimum.Enabled = false;
			}
			else
			{
				// An axis bound that is still NaN cannot be cast to decimal, and a bound outside
				// the controls' ranges is rejected; either case falls back to the widest range,
				// -200..350.
				try
				{
					nudYAxisMinimum.Value = Math.Floor((decimal)chart1.ChartAreas[0].AxisY.Minimum);
					nudYAxisMaximum.Value = Math.Ceiling((decimal)chart1.ChartAreas[0].AxisY.Maximum);
				}
				catch
				{
					MessageCheckBox.ShowInfo(Resources.DiagramLimitString, Resources.DiagramLimitCaption);
					nudYAxisMinimum.Value = nudYAxisMinimum.Minimum;
					nudYAxisMaximum.Value = nudYAxisMaximum.Maximum;
				}
				// The axis takes the rounded control values, so bounds of 12.3..87.6 become
				// 12..88.
				chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
				chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
				nudYAxisMaximum.Enabled = true;
				nudYAxisMinimum.Enabled = true;
			}
		}

		/// <summary>
		/// Runs once per timer tick, on a thread-pool thread when the timer raised it.
		/// </summary>
		private void ReadTempEvent(object objSender, ElapsedEventArgs e)
		{
			// Invoke blocks the timer thread until the UI thread has run the handler.
			if (InvokeRequired)
			{
				this.Invoke(new EventHandler<ElapsedEventArgs>(ReadTempEvent), new object[] { objSender, e });
				return;
			}
			// Only fixed mode needs the pickers' limits to follow EndDate, which moves as the
			// diagram grows.
			if (rbXAxisScale.Checked)
			{
				// Keeps the picker limits one second either side of the diagram's current end,
				// matching the constructor's rule.
				dtpStart.MaxDate = diagram.EndDate - new TimeSpan(0, 0, 1);
				dtpEnd.MaxDate = diagram.EndDate + new TimeSpan(0, 0, 1);
			}
			if (rbXAxisRoll.Checked)
			{
				var now = DateTime.Now;
				// Only the left edge moves; the right edge stays NaN from RbXAxis_CheckChanged, so
				// the window always spans RollingTime up to now.
				chart1.ChartAreas[0].AxisX.Minimum = now.Subtract(RollingTime).ToOADate();
			}
		}

		private void SaveDiaAsImg_Click(object sender, EventArgs e)
		{
			try
			{
				using (SaveFileDialog sfd = new SaveFileDialog())
				{
					sfd.Title = Resources.ImageSpeichernCaption;
					sfd.InitialDirectory = settings.DataPath;
					sfd.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
					sfd.FilterIndex = 1;
					sfd.DefaultExt = "png";
					sfd.FileName = diagram.Name;

					if (sfd.ShowDialog() == DialogResult.OK)
					{
						Logger.WriteMessage(source.Task, DiagramDict.ExportImageTemps);
						// The chart alone is first written to the chosen path and then read back
						// below, so the legend can be added beside it.
						chart1.SaveImage(sfd.FileName, ChartImageFormat.Png);
						// Image.FromFile keeps the file locked, so the image must be disposed
						// before result.Save overwrites the same path.
						using (Image image = Image.FromFile(sfd.FileName))
						using (Bitmap subImage = new Bitmap(flowLayoutPanel1.Width, flowLayoutPanel1.Height))
						{
						flowLayoutPanel1.DrawToBitmap(subImage, new Rectangle(0, 0, subImage.Width, subImage.Height));

						// The legend panel is placed right of the chart and centred vertically: a
						// 800x400 chart and a 200x300 panel give 1000x400 with the panel at y =
						// 50.
						Size size = new Size(image.Width + subImage.Width, image.Height);
						using (Bitmap result = new Bitmap(size.Width, size.Height))
						using (Graphics gr = Graphics.FromImage(result))
						{
							gr.DrawImage(image, 0, 0, image.Width, image.Height);
							// A new Bitmap is transparent, so the legend column gets a white
							// background.
							gr.FillRectangle(Brushes.White, image.Width, 0, subImage.Width, image.Height);
							gr.DrawImage(subImage, image.Width, (image.Height - subImage.Height) / 2, subImage.Width, subImage.Height);

							image.Dispose();
							subImage.Dispose();
							result.Save(sfd.FileName);
						}
						}
						// Runs only when no exception was thrown above, so a failed save keeps the
						// previous folder.
						settings.DataPath = System.IO.Path.GetDirectoryName(sfd.FileName);
						MessageCheckBox.ShowAgreement(Resources.DateiSpeichernFin, Resources.ImageSpeichernCaption);
					}
				}
			}
			catch (Exception ex)
			{
				Logger.ShowError(source.Stack(MethodInfo.GetCurrentMethod().Name), Resources.DateiSpeichernFehler, ex.Message);
			}
		}

		/// <summary>
		/// Called through Task.Run from ExcelTSMItem_Click. It returns true after the file is
		/// written and false after any exception, which the caller turns into the save error
		/// message.
		/// </summary>
		private bool SaveExcelFile(string fileName)
		{
			ReaderWriterLockSlim myLock = new ReaderWriterLockSlim();
			myLock.EnterWriteLock();
			try
			{
				// One map per chart line from OADate X to the first Y. A duplicate X within one
				// line makes ToDictionary throw, and the method then returns false.
				List<Dictionary<double, double>> data = diagram.Dequeue();
				// Rows are the sorted union of all lines' timestamps; a line with no point at a
				// time gets "---".
				List<double> times = data.SelectMany(dict => dict.Keys).Distinct().ToList();
				times.Sort();

				Logger.WriteMessage(source.Task, DiagramDict.ExportExcelTemps);
				using (ExcelPackage ep = new ExcelPackage())
				{
					// EPPlus cells are 1-based; row 1 holds the headers and data starts in row 2.
					int row = 1;
					int col = 1;

					ep.Workbook.Properties.Author = Resources.ExcelAuthor;
					ep.Workbook.Properties.Title = Resources.DiagramCaption;
					ep.Workbook.Properties.Subject = Resources.ExcelSubject;

					// The sheet is named after the diagram.
					var ws = ep.Workbook.Worksheets.Add(diagram.Name);
					// Column 1 holds the timestamp and each later column holds one chart line, in
					// ChartLines order.
					ws.Cells[row, col++].Value = Resources.Datum;
					foreach (Series series in diagram.ChartLines)
					{
						ws.Cells[row, col++].Value = series.Name;
					}
					row++;

					foreach (var time in times)
					{
						col = 1;
						// The time is written as formatted text, not as an Excel date value.
						ws.Cells[row, col++].Value = DateTime.FromOADate(time).ToString("dd.MM.yyyy HH:mm:ss.ff");
						foreach (var series in data)
						{
							if (series.TryGetValue(time, out double temp))
							{
								ws.Cells[row, col].Value = temp;
								// The number format only shows one decimal; the full value stays
								// in the cell.
								ws.Cells[row, col++].Style.Numberformat.Format = "0.0";
							}
							else
								ws.Cells[row, col++].Value = "---";
						}
						row++;
					}

					FileInfo excelFile = new FileInfo(fileName);
					// SaveAs writes the package to the file name chosen in the dialog.
					ep.SaveAs(excelFile);
				}

				return true;
			}
			catch (Exception)
			{
				// Only the method name and a fixed error text are logged; the exception itself is
				// not passed on.
				Logger.WriteError(source.Stack(MethodInfo.GetCurrentMethod().Name), ErrorDict.WriteTemps);
				return false;
			}
			finally
			{
				myLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Called through Task.Run from CsvToolStripMenuItem_Click, with the same true/false
		/// contract as SaveExcelFile.
		/// </summary>
		private bool SaveTextFile(string fileName)
		{
			ReaderWriterLockSlim myLock = new ReaderWriterLockSlim();
			myLock.EnterWriteLock();
			try
			{
				// Values come from Dequeue and headers from ChartLines. Columns match only if
				// Dequeue returns one map per line in ChartLines order.
				var queue = diagram.Dequeue();
				var times = queue.SelectMany(dict => dict.Keys).Distinct().ToList();
				times.Sort();

				Logger.WriteMessage(source.Task, DiagramDict.ExportTextTemps);
				// false overwrites any existing file rather than appending to it.
				using (StreamWriter sw = new StreamWriter(fileName, false))
				{
					// Header row: the Datum caption, then each line's name, each name preceded by
					// the separator.
					string heads = Resources.Datum;
					foreach (Series series in diagram.ChartLines)
					{
						heads += $"{settings.Seperator.ToString()}{series.Name}";
					}
					sw.WriteLine(heads);

					foreach (double time in times)
					{
						string line = $"{DateTime.FromOADate(time).ToString("dd.MM.yyyy HH:mm:ss.ff")}";
						foreach (var series in queue)
						{
							if (series.TryGetValue(time, out double temp))
							{
								// Invariant culture with one decimal, e.g. 21.46 becomes "21.5".
								// This keeps the decimal point from depending on the user's
								// locale.
								line += $"{settings.Seperator.ToString()}{string.Format(CultureInfo.InvariantCulture, "{0:F1}", temp)}";
							}
							else
								line += $"{settings.Seperator.ToString()}";
						}
						sw.WriteLine(line);
					}
				}

				return true;
			}
			catch (Exception)
			{
				Logger.WriteError(source.Stack(MethodInfo.GetCurrentMethod().Name), ErrorDict.WriteTemps);
				return false;
			}
			finally
			{
				myLock.ExitWriteLock();
			}
		}

		/// <summary>
		/// Builds and lays out the controls, applies the localized resources and wires the event
		/// handlers. It gives the X radio buttons the Tags "1", "2" and "3" that
		/// RbXAxis_CheckChanged switches on. The Y bounds are limited to -200..349 and -199..350.
		/// Both auto buttons are checked, and nudYAxisMaximum is set to 100, before their handlers
		/// are attached, so none of those handlers runs during construction. The placeholder
		/// Series1 added here is cleared in the constructor.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormDiagram));
			ChartArea chartArea1 = new ChartArea();
			Series series1 = new Series();
			this.menuStrip1 = new MenuStrip();
			this.neueSerieToolStripMenuItem = new ToolStripMenuItem();
			this.speichereSerieToolStripMenuItem = new ToolStripMenuItem();
			this.SaveDiaAsImgToolStripMenuItem = new ToolStripMenuItem();
			this.SaveDiaAsTextToolStripMenuItem = new ToolStripMenuItem();
			this.cSVToolStripMenuItem = new ToolStripMenuItem();
			this.excelTSMItem = new ToolStripMenuItem();
			this.tabControl1 = new TabControl();
			this.tabPage1 = new TabPage();
			this.flowLayoutPanel1 = new FlowLayoutPanel();
			this.tabPage2 = new TabPage();
			this.groupBox2 = new GroupBox();
			this.label4 = new Label();
			this.label3 = new Label();
			this.nudYAxisMinimum = new NumericUpDown();
			this.nudYAxisMaximum = new NumericUpDown();
			this.rbYAxisAuto = new RadioButton();
			this.rbYAxisScale = new RadioButton();
			this.groupBox1 = new GroupBox();
			this.label2 = new Label();
			this.label1 = new Label();
			this.rbXAxisAuto = new RadioButton();
			this.dtpEnd = new DateTimePicker();
			this.dtpStart = new DateTimePicker();
			this.rbXAxisScale = new RadioButton();
			this.timePicker1 = new Belsator.Controls.TimePicker();
			this.rbXAxisRoll = new RadioButton();
			this.chart1 = new Chart();
			this.menuStrip1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((ISupportInitialize)(this.nudYAxisMinimum)).BeginInit();
			((ISupportInitialize)(this.nudYAxisMaximum)).BeginInit();
			this.groupBox1.SuspendLayout();
			((ISupportInitialize)(this.chart1)).BeginInit();
			this.SuspendLayout();
			//
			// menuStrip1
			//
			this.menuStrip1.BackColor = Color.White;
			this.menuStrip1.Items.AddRange(new ToolStripItem[] {
			this.neueSerieToolStripMenuItem,
			this.speichereSerieToolStripMenuItem});
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.Name = "menuStrip1";
			//
			// neueSerieToolStripMenuItem
			//
			this.neueSerieToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.neueSerieToolStripMenuItem.Image = Resources.series;
			this.neueSerieToolStripMenuItem.Name = "neueSerieToolStripMenuItem";
			resources.ApplyResources(this.neueSerieToolStripMenuItem, "neueSerieToolStripMenuItem");
			this.neueSerieToolStripMenuItem.Click += new EventHandler(this.NeueSerieToolStripMenuItem_Click);
			//
			// speichereSerieToolStripMenuItem
			//
			this.speichereSerieToolStripMenuItem.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.speichereSerieToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.SaveDiaAsImgToolStripMenuItem,
			this.SaveDiaAsTextToolStripMenuItem});
			this.speichereSerieToolStripMenuItem.Image = Resources.save;
			this.speichereSerieToolStripMenuItem.Name = "speichereSerieToolStripMenuItem";
			resources.ApplyResources(this.speichereSerieToolStripMenuItem, "speichereSerieToolStripMenuItem");
			//
			// SaveDiaAsImgToolStripMenuItem
			//
			this.SaveDiaAsImgToolStripMenuItem.Image = Resources.bild;
			this.SaveDiaAsImgToolStripMenuItem.Name = "SaveDiaAsImgToolStripMenuItem";
			resources.ApplyResources(this.SaveDiaAsImgToolStripMenuItem, "SaveDiaAsImgToolStripMenuItem");
			this.SaveDiaAsImgToolStripMenuItem.Click += new EventHandler(this.SaveDiaAsImg_Click);
			//
			// SaveDiaAsTextToolStripMenuItem
			//
			this.SaveDiaAsTextToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] {
			this.cSVToolStripMenuItem,
			this.excelTSMItem});
			this.SaveDiaAsTextToolStripMenuItem.Image = Resources.text;
			this.SaveDiaAsTextToolStripMenuItem.Name = "SaveDiaAsTextToolStripMenuItem";
			resources.ApplyResources(this.SaveDiaAsTextToolStripMenuItem, "SaveDiaAsTextToolStripMenuItem");
			//
			// cSVToolStripMenuItem
			//
			this.cSVToolStripMenuItem.Image = Resources.css;
			this.cSVToolStripMenuItem.Name = "cSVToolStripMenuItem";
			resources.ApplyResources(this.cSVToolStripMenuItem, "cSVToolStripMenuItem");
			this.cSVToolStripMenuItem.Click += new EventHandler(this.CsvToolStripMenuItem_Click);
			//
			// excelTSMItem
			//
			this.excelTSMItem.Image = Resources.excel;
			this.excelTSMItem.Name = "excelTSMItem";
			resources.ApplyResources(this.excelTSMItem, "excelTSMItem");
			this.excelTSMItem.Click += new EventHandler(this.ExcelTSMItem_Click);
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
			this.nudYAxisMinimum.Maximum = new decimal(new int[] { 349, 0, 0, 0 });
			this.nudYAxisMinimum.Minimum = new decimal(new int[] { 200, 0, 0, int.MinValue });
			this.nudYAxisMinimum.Name = "nudYAxisMinimum";
			this.nudYAxisMinimum.TabStop = false;
			this.nudYAxisMinimum.ValueChanged += new EventHandler(this.NumericUpDown2_ValueChanged);
			//
			// nudYAxisMaximum
			//
			resources.ApplyResources(this.nudYAxisMaximum, "nudYAxisMaximum");
			this.nudYAxisMaximum.Maximum = new decimal(new int[] { 350, 0, 0, 0 });
			this.nudYAxisMaximum.Minimum = new decimal(new int[] { 199, 0, 0, int.MinValue });
			this.nudYAxisMaximum.Name = "nudYAxisMaximum";
			this.nudYAxisMaximum.TabStop = false;
			this.nudYAxisMaximum.Value = new decimal(new int[] { 100, 0, 0, 0 });
			this.nudYAxisMaximum.ValueChanged += new EventHandler(this.NumericUpDown1_ValueChanged);
			//
			// rbYAxisAuto
			//
			this.rbYAxisAuto.Checked = true;
			resources.ApplyResources(this.rbYAxisAuto, "rbYAxisAuto");
			this.rbYAxisAuto.Name = "rbYAxisAuto";
			this.rbYAxisAuto.TabStop = true;
			this.rbYAxisAuto.UseVisualStyleBackColor = true;
			this.rbYAxisAuto.CheckedChanged += new EventHandler(this.RbYAxis_CheckedChanged);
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
			this.groupBox1.Controls.Add(this.timePicker1);
			this.groupBox1.Controls.Add(this.rbXAxisRoll);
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
			this.rbXAxisAuto.CheckedChanged += new EventHandler(this.RbXAxis_CheckChanged);
			//
			// dtpEnd
			//
			resources.ApplyResources(this.dtpEnd, "dtpEnd");
			this.dtpEnd.Format = DateTimePickerFormat.Custom;
			this.dtpEnd.Name = "dtpEnd";
			this.dtpEnd.TabStop = false;
			this.dtpEnd.ValueChanged += new EventHandler(this.DtpEnd_ValueChanged);
			//
			// dtpStart
			//
			resources.ApplyResources(this.dtpStart, "dtpStart");
			this.dtpStart.Format = DateTimePickerFormat.Custom;
			this.dtpStart.Name = "dtpStart";
			this.dtpStart.TabStop = false;
			this.dtpStart.ValueChanged += new EventHandler(this.DtpStart_ValueChanged);
			//
			// rbXAxisScale
			//
			resources.ApplyResources(this.rbXAxisScale, "rbXAxisScale");
			this.rbXAxisScale.Name = "rbXAxisScale";
			this.rbXAxisScale.Tag = "2";
			this.rbXAxisScale.UseVisualStyleBackColor = true;
			this.rbXAxisScale.CheckedChanged += new EventHandler(this.RbXAxis_CheckChanged);
			//
			// timePicker1
			//
			resources.ApplyResources(this.timePicker1, "timePicker1");
			this.timePicker1.Hours = 0;
			this.timePicker1.MinimumValue = TimeSpan.Parse("00:00:01");
			this.timePicker1.Minutes = 0;
			this.timePicker1.Name = "timePicker1";
			this.timePicker1.Seconds = 1;
			this.timePicker1.TabStop = false;
			this.timePicker1.Value = TimeSpan.Parse("00:00:01");
			//
			// rbXAxisRoll
			//
			resources.ApplyResources(this.rbXAxisRoll, "rbXAxisRoll");
			this.rbXAxisRoll.Name = "rbXAxisRoll";
			this.rbXAxisRoll.Tag = "1";
			this.rbXAxisRoll.UseVisualStyleBackColor = true;
			this.rbXAxisRoll.CheckedChanged += new EventHandler(this.RbXAxis_CheckChanged);
			//
			// chart1
			//
			chartArea1.AxisX.IntervalType = DateTimeIntervalType.Seconds;
			chartArea1.AxisX.LabelStyle.Format = "HH:mm:ss";
			chartArea1.AxisY.IsStartedFromZero = false;
			chartArea1.Name = "ChartArea1";
			this.chart1.ChartAreas.Add(chartArea1);
			resources.ApplyResources(this.chart1, "chart1");
			this.chart1.Name = "chart1";
			series1.ChartArea = "ChartArea1";
			series1.Name = "Series1";
			this.chart1.Series.Add(series1);
			//
			// FormDiagram
			//
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.White;
			this.Controls.Add(this.chart1);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormDiagram";
			this.FormClosing += new FormClosingEventHandler(this.FormDiagram_FormClosing);
			this.Load += new EventHandler(this.FormDiagram_Load);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((ISupportInitialize)(this.nudYAxisMinimum)).EndInit();
			((ISupportInitialize)(this.nudYAxisMaximum)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((ISupportInitialize)(this.chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
