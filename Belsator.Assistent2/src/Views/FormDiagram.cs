/*
 * Shows a diagram's series as lines in a chart, with one legend item per series in a side panel,
 * and lets the user add and remove calculated series, choose how both axes scale, and export the
 * data or the chart. The constructor sets the value-axis input ranges for the read type, puts the
 * diagram's lines into the chart and builds a timer that is not started yet. The X-axis radio
 * buttons start or stop that timer. Each tick moves the rolling window or widens the date pickers'
 * limits. Exports run on a background task, and disposing the form removes the series that were
 * added in this window from the diagram.
 */
using Belsator.Assistent2.Assistent;
using Belsator.Device.Controls;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using OfficeOpenXml;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Belsator.Assistent2.Utilities;
using Belsator.Dictionaries;
using Timer = System.Timers.Timer;

namespace Belsator.Assistent2.Views;

public partial class FormDiagram : Form, INotifyPropertyChanged
{
    #region Konstanten

    // Untergrenze Temperatur feste Skalierung
    private static readonly decimal
   lowerTempLimit = -250;

    // Untergrenze Signal feste Skalierung
    private static readonly decimal
        lowerSignalLimit = 0;

    // Untergrenze Flanken feste Skalierung
    private static readonly decimal
        lowerEdgeLimit = 0;

    // Obergrenze Flanken feste Skalierung
    private static readonly decimal
        upperEdgeLimit = 65535;

    // Obergrenze Signal feste Skalierung
    private static readonly decimal
    upperSignalLimit = 100;

    // Obergrenze Temperatur feste Skalierung
    private static readonly decimal
        upperTempLimit = 350;
    #endregion



    #region Variablen
    private readonly Timer rolling_temp_caller;
    private readonly Properties.Settings settings;
    private Diagram diagram;
    /// <summary>
    /// Holds the legend items of series added through the menu; LegendItem_LineRemove and Dispose
    /// use it to take exactly those series out of the diagram again.
    /// </summary>
    private LegendItemIterator newChartLines;
    /// <summary>
    /// Width of the rolling time window; RollingTime raises change notifications for it, and
    /// timePicker1 is bound to it.
    /// </summary>
    private TimeSpan rollingTime;

    #endregion


    #region Konstruktoren

    public FormDiagram(Diagram diagram)
    {
        InitializeComponent();

        this.diagram = diagram;
        settings = Properties.Settings.Default;
        Text = diagram.Name;

        newChartLines = new LegendItemIterator(diagram.ChartLines.Count);
        // The default rolling window spans 30 sample intervals; for example, a 1 s interval gives
        // a 30 s window. The field is set directly, so no PropertyChanged is raised before the
        // binding in FormDiagram_Load reads it.
        rollingTime = new TimeSpan(diagram.Interval.Ticks * 30);
        // Each picker may go one second past the diagram start, so the two ValueChanged handlers
        // can always keep the start at least one second before the end.
        dtpStart.MinDate = diagram.StartDate - new TimeSpan(0, 0, 1);
        dtpEnd.MinDate = diagram.StartDate + new TimeSpan(0, 0, 1);

        // The maximum input starts one step above the absolute lower limit, and the minimum input
        // stops one step below the upper limit. Therefore the ValueChanged handlers, which keep
        // the minimum at least 1 below the maximum, never set a value out of range. For
        // temperature, the maximum ranges from -249 to 350 and the minimum from -250 to 349.
        switch (diagram.Type)
        {
            case ReadType.LightBarrier:
                nudYAxisMaximum.Maximum = upperEdgeLimit;
                nudYAxisMaximum.Minimum = 1;
                nudYAxisMinimum.Maximum = upperEdgeLimit - 1;
                nudYAxisMinimum.Minimum = lowerEdgeLimit;
                break;

            case ReadType.SignalSparkassen:
                nudYAxisMaximum.Maximum = upperSignalLimit;
                nudYAxisMaximum.Minimum = 1;
                nudYAxisMinimum.Maximum = upperSignalLimit - 1;
                nudYAxisMinimum.Minimum = lowerSignalLimit;
                break;

            default:
                nudYAxisMaximum.Maximum = upperTempLimit;
                nudYAxisMaximum.Minimum = lowerTempLimit + 1;
                nudYAxisMinimum.Maximum = upperTempLimit - 1;
                nudYAxisMinimum.Minimum = lowerTempLimit;
                break;
        }

        // Removes the designer's placeholder series so that the chart shows only the diagram's
        // lines.
        chart1.Series.Clear();
        foreach (var chartLine in this.diagram.ChartLines)
        {
            chart1.Series.Add(chartLine);
            flowLayoutPanel1.Controls.Add(new DataLegendItem(chartLine, false));
        }

        // A System.Timers.Timer raises Elapsed on a thread-pool thread, so ReadTempEvent marshals
        // to the UI thread. It ticks once per sample interval but only runs while rolling or fixed
        // X-axis mode is selected.
        rolling_temp_caller = new Timer();
        rolling_temp_caller.Elapsed += ReadTempEvent;
        rolling_temp_caller.AutoReset = true;
        rolling_temp_caller.Interval = diagram.Interval.TotalMilliseconds;
    }
    #endregion

    #region Eigenschaften

    public TimeSpan RollingTime
    {
        get => rollingTime;
        // Notifies only on a real change, which stops the OnPropertyChanged binding to timePicker1
        // from echoing values back and forth.
        set
        {
            if (rollingTime != value)
            {
                rollingTime = value;
                OnPropertyChanged();
            }
        }
    }
    #endregion



    #region Ereignisse

    public event PropertyChangedEventHandler PropertyChanged;
    #endregion



    #region Methoden

    /// <summary>
    /// Series added in this window are taken out of both the diagram and the chart, so only the
    /// diagram's own lines outlive the form. The remaining lines are then detached from this chart.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        foreach (var line in newChartLines.Select(li => li.Line))
        {
            diagram.ChartLines.Remove(line);
            chart1.Series.Remove(line);
        }

        chart1.Series.Clear();
        diagram = null;
        newChartLines.Clear();
        newChartLines = null;

        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = "") =>
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

    /// <summary>
    /// The dialog stays on the UI thread and only the file writing runs on the thread pool. A false
    /// result from SaveTextFile is thrown as an exception so that it reaches the same error display
    /// as other failures. The data path is remembered only after a successful save.
    /// </summary>
    private async void CsvToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            using var sfd = new SaveFileDialog
            {
                Title = Properties.Resources.TextSpeichernCaption,
                InitialDirectory = settings.CustomDataPath,
                Filter = @"CSV files (*.csv)|*.csv|All files (*.*)|*.*",
                FilterIndex = 1,
                DefaultExt = "csv",
                FileName = diagram.Name
            };

            if (sfd.ShowDialog() == DialogResult.OK)
                if (await Task.Run(() => SaveTextFile(sfd.FileName)))
                {
                    settings.CustomDataPath = Path.GetDirectoryName(sfd.FileName);
                    Belsator.Views.MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin,
                        Properties.Resources.TextSpeichernCaption);
                }
                else
                {
                    throw new InvalidOperationException();
                }
        }
        catch (Exception exc)
        {
            Logger.ShowError(Properties.Resources.DateiSpeichernFehler, exc);
        }
    }

    /// <summary>
    /// Keeps the end at least one second after the start; for example, an end set to 10:00:03
    /// against a start of 10:00:05 moves the start to 10:00:02. Chart X values are OLE Automation
    /// dates, hence ToOADate.
    /// </summary>
    private void DtpEnd_ValueChanged(object sender, EventArgs e)
    {
        if (dtpEnd.Value <= dtpStart.Value)
        {
            // Setting the start value also fires DtpStart_ValueChanged, which then finds start <
            // end and only updates the axis minimum.
            dtpStart.Value = dtpEnd.Value - new TimeSpan(0, 0, 1);
            chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
        }

        chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
    }

    private void DtpStart_ValueChanged(object sender, EventArgs e)
    {
        if (dtpStart.Value >= dtpEnd.Value)
        {
            dtpEnd.Value = dtpStart.Value + new TimeSpan(0, 0, 1);
            chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
        }

        chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
    }

    private async void ExcelTSMItem_Click(object sender, EventArgs e)
    {
        try
        {
            using var sfd = new SaveFileDialog
            {
                Title = Properties.Resources.ExcelSpeichernCaption,
                InitialDirectory = settings.CustomDataPath,
                Filter = @"Excel files (*.xlsx)|*.xlsx|All files (*.*)|*.*",
                FilterIndex = 1,
                DefaultExt = "xlsx",
                FileName = diagram.Name
            };

            if (sfd.ShowDialog() == DialogResult.OK)
                if (await Task.Run(() => SaveExcelFile(sfd.FileName)))
                {
                    settings.CustomDataPath = Path.GetDirectoryName(sfd.FileName);
                    Belsator.Views.MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin,
                        Properties.Resources.ExcelSpeichernCaption);
                }
                else
                {
                    throw new InvalidOperationException();
                }
        }
        catch (Exception exc)
        {
            Logger.ShowError(Properties.Resources.DateiSpeichernFehler, exc);
        }
    }

    private void FormDiagram_FormClosing(object sender, FormClosingEventArgs e)
    {
        rolling_temp_caller.Enabled = false;
    }

    private void FormDiagram_Load(object sender, EventArgs e)
    {
        // Bound in Load, after the constructor has set rollingTime, so the picker first shows the
        // default window. OnPropertyChanged pushes every picker change into RollingTime
        // immediately.
        timePicker1.DataBindings.Add("Value", this, nameof(RollingTime), false, DataSourceUpdateMode.OnPropertyChanged);
    }

    /// <summary>
    /// Only the AlgebraicLegendItems that NeueSerieToolStripMenuItem_Click subscribes raise this
    /// event, so the cast matches. The series leaves the diagram, the chart, the legend panel and
    /// the tracker before its item is disposed.
    /// </summary>
    private void LegendItem_LineRemove(object sender, EventArgs e)
    {
        try
        {
            var li = sender as AlgebraicLegendItem;
            Logger.WriteMessage(DiagramDict.RemoveSeries(diagram.Name, li.Line.Name));
            diagram.ChartLines.Remove(li.Line);
            chart1.Series.Remove(li.Line);
            flowLayoutPanel1.Controls.Remove(li);
            newChartLines.Remove(li);
            li.Dispose();
        }
        catch (Exception ex)
        {
            Logger.ShowError(Properties.Resources.LeiderError, ex);
        }
    }

    private void NeueSerieToolStripMenuItem_Click(object sender, EventArgs e)
    {
        try
        {
            // The dialog chooses from the diagram's channels. A new calculated line is registered
            // in the diagram, the chart and the tracker, and its legend item is wired for removal
            // before it is shown.
            using var newSeries = new NewSeries(diagram.Channels.Cast<IChannel>().ToList());
            if (newSeries.ShowDialog(this) == DialogResult.OK)
            {
                Logger.WriteMessage(DiagramDict.AddSeries(diagram.Name, newSeries.SeriesName));
                var lcl = new AlgebraicChartLine(newSeries.SeriesName, newSeries.Channel);
                diagram.ChartLines.Add(lcl);
                chart1.Series.Add(lcl);
                var li = newChartLines.GetAndAdd(lcl);
                li.LineRemove += LegendItem_LineRemove;
                flowLayoutPanel1.Controls.Add(li);
            }
        }
        catch (Exception ex)
        {
            Logger.ShowError(Properties.Resources.LeiderError, ex);
        }
    }

    private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
    {
        // Setting the minimum fires NumericUpDown2_ValueChanged, which applies it to the axis; for
        // example, a maximum lowered to 10 with a minimum of 10 moves the minimum to 9.
        if (nudYAxisMaximum.Value <= nudYAxisMinimum.Value) nudYAxisMinimum.Value = nudYAxisMaximum.Value - 1;

        chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
    }

    private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
    {
        // Mirrors NumericUpDown1_ValueChanged: if the minimum is raised to 30 with a maximum of
        // 30, the maximum moves to 31.
        if (nudYAxisMinimum.Value >= nudYAxisMaximum.Value) nudYAxisMaximum.Value = nudYAxisMinimum.Value + 1;

        chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
    }

    /// <summary>
    /// Three radio buttons share this handler and it fires for both the button losing the check and
    /// the one gaining it, so only the newly checked one acts. Its Tag selects the mode: "1" is
    /// rolling, "2" fixed and "3" automatic.
    /// </summary>
    private void RbXAxis_CheckChanged(object sender, EventArgs e)
    {
        var rb = sender as RadioButton;

        if (rb.Checked)
            switch (rb.Tag.ToString())
            {
                case "1":
                    var now = DateTime.Now;
                    // A NaN maximum lets the chart fit the newest data, while the timer keeps
                    // pushing the minimum forward.
                    chart1.ChartAreas[0].AxisX.Minimum = now.Subtract(RollingTime).ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                    rolling_temp_caller.Enabled = true;
                    timePicker1.Enabled = true;
                    dtpStart.Enabled = false;
                    dtpEnd.Enabled = false;
                    break;

                case "2":
                    dtpStart.Value = diagram.StartDate;
                    // The end is clamped because a DateTimePicker rejects values beyond MaxDate.
                    // The timer stays on so ReadTempEvent can raise MaxDate as the diagram's end
                    // date grows.
                    dtpEnd.Value = diagram.EndDate > dtpEnd.MaxDate ? dtpEnd.MaxDate : diagram.EndDate;
                    chart1.ChartAreas[0].AxisX.Minimum = dtpStart.Value.ToOADate();
                    chart1.ChartAreas[0].AxisX.Maximum = dtpEnd.Value.ToOADate();
                    rolling_temp_caller.Enabled = true;
                    timePicker1.Enabled = false;
                    dtpStart.Enabled = true;
                    dtpEnd.Enabled = true;
                    break;

                case "3":
                    // NaN on both limits hands the X-axis back to automatic scaling, so the timer
                    // is no longer needed.
                    chart1.ChartAreas[0].AxisX.Minimum = double.NaN;
                    chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                    rolling_temp_caller.Enabled = false;
                    timePicker1.Enabled = false;
                    dtpStart.Enabled = false;
                    dtpEnd.Enabled = false;
                    break;
            }
    }

    /// <summary>
    /// Wired only to rbYAxisAuto, which fires both when it is checked and when it is unchecked, so
    /// it handles both modes.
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
            try
            {
                // Seeds the inputs with the current axis limits rounded outward; for example, 12.3
                // to 27.8 gives 12 and 28. The minimum is set first, so its handler may raise the
                // maximum before the maximum is assigned.
                nudYAxisMinimum.Value = Math.Floor((decimal)chart1.ChartAreas[0].AxisY.Minimum);
                nudYAxisMaximum.Value = Math.Ceiling((decimal)chart1.ChartAreas[0].AxisY.Maximum);
            }
            catch
            {
                // A NaN limit cannot be converted to decimal, and a limit outside an input's range
                // cannot be assigned. Either case lands here and falls back to the full allowed
                // range.
                Belsator.Views.MessageCheckBox.ShowInfo(Properties.Resources.DiagramLimitString,
                    Properties.Resources.DiagramLimitCaption);
                nudYAxisMinimum.Value = nudYAxisMinimum.Minimum;
                nudYAxisMaximum.Value = nudYAxisMaximum.Maximum;
            }

            chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
            chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;
            nudYAxisMaximum.Enabled = true;
            nudYAxisMinimum.Enabled = true;
        }
    }

    private void ReadTempEvent(object objSender, ElapsedEventArgs e)
    {
        if (InvokeRequired)
        {
            // Invoke re-runs this handler synchronously on the UI thread, because the controls and
            // the chart may only be touched there.
            Invoke(new EventHandler<ElapsedEventArgs>(ReadTempEvent), objSender, e);
            return;
        }

        if (rbXAxisScale.Checked)
        {
            // In fixed mode the pickers' upper limits follow the diagram's growing end date,
            // keeping the one-second gap that the ValueChanged handlers rely on.
            dtpStart.MaxDate = diagram.EndDate - new TimeSpan(0, 0, 1);
            dtpEnd.MaxDate = diagram.EndDate + new TimeSpan(0, 0, 1);
        }

        if (rbXAxisRoll.Checked)
        {
            var now = DateTime.Now;
            // Slides the window; with a 30 s RollingTime, a tick at 12:00:30 shows the data from
            // 12:00:00 on.
            chart1.ChartAreas[0].AxisX.Minimum = now.Subtract(RollingTime).ToOADate();
        }
    }

    private void SaveDiaAsImg_Click(object sender, EventArgs e)
    {
        try
        {
            using var sfd = new SaveFileDialog
            {
                Title = Properties.Resources.ImageSpeichernCaption,
                InitialDirectory = settings.CustomDataPath,
                Filter = @"PNG files (*.png)|*.png|All files (*.*)|*.*",
                FilterIndex = 1,
                DefaultExt = "png",
                FileName = diagram.Name
            };

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                Logger.WriteMessage(DiagramDict.ExportImage(diagram.Name));
                // The chart is written first and read back from the same file, and the legend
                // panel is rendered beside it on white. The legend is centred vertically; for
                // example, an 800x400 chart and a 200x300 legend give a 1000x400 image with the
                // legend at (800, 50).
                chart1.SaveImage(sfd.FileName, ChartImageFormat.Png);

                using var img = Image.FromFile(sfd.FileName);
                using var bmp = new Bitmap(flowLayoutPanel1.Width, flowLayoutPanel1.Height);
                flowLayoutPanel1.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
                // Mono draws a control without its children, so each legend item is drawn in its place.
                foreach (Control item in flowLayoutPanel1.Controls) item.DrawToBitmap(bmp, item.Bounds);

                var size = new Size(img.Width + bmp.Width, img.Height);
                using var combinedBmp = new Bitmap(size.Width, size.Height);
                using (var graphics = Graphics.FromImage(combinedBmp))
                {
                    graphics.DrawImage(img, 0, 0, img.Width, img.Height);
                    graphics.FillRectangle(Brushes.White, img.Width, 0, bmp.Width, img.Height);
                    graphics.DrawImage(bmp, img.Width, (img.Height - bmp.Height) / 2, bmp.Width, bmp.Height);
                    // Image.FromFile keeps the file locked until the image is disposed, so img
                    // must be released before the combined image is saved over the same path.
                    img.Dispose();
                    bmp.Dispose();
                    combinedBmp.Save(sfd.FileName);
                }

                settings.CustomDataPath = Path.GetDirectoryName(sfd.FileName);
                Belsator.Views.MessageCheckBox.ShowAgreement(Properties.Resources.DateiSpeichernFin,
                    Properties.Resources.ImageSpeichernCaption);
            }
        }
        catch (Exception exc)
        {
            Logger.ShowError(Properties.Resources.DateiSpeichernFehler, exc);
        }
    }

    private bool SaveExcelFile(string fileName)
    {
        var dictLock = new ReaderWriterLockSlim();
        dictLock.EnterWriteLock();
        try
        {
            // Each dictionary maps OLE Automation timestamps to one series' values. Header columns
            // follow diagram.ChartLines while value columns follow this sequence, so both must
            // list the series in the same order.
            var seriesData = diagram.Dequeue();

            // The rows are the sorted union of all timestamps. For series A at {1, 2} and B at {2,
            // 3}, there are three rows, and a series that has no value at a timestamp gets "---".
            var timespans = seriesData.SelectMany(dict => dict.Keys).Distinct().ToList();
            timespans.Sort();

            Logger.WriteMessage(DiagramDict.ExportExcel(diagram.Name));

            using var package = new ExcelPackage();
            int col = 1, row = 1;

            package.Workbook.Properties.Author = Properties.Resources.ExcelAuthor;
            package.Workbook.Properties.Title = Properties.Resources.DiagramCaption;
            package.Workbook.Properties.Subject = Properties.Resources.ExcelSubject;
            var workSheet = package.Workbook.Worksheets.Add(diagram.Name);
            workSheet.Cells[row, col++].Value = Properties.Resources.Datum;
            foreach (var series in diagram.ChartLines) workSheet.Cells[row, col++].Value = series.Name;
            row++;

            foreach (var time in timespans)
            {
                col = 1;
                workSheet.Cells[row, col++].Value = DateTime.FromOADate(time).ToString("dd.MM.yyyy HH:mm:ss.ff");
                foreach (var values in seriesData)
                    if (values.TryGetValue(time, out var value))
                    {
                        workSheet.Cells[row, col].Value = value;
                        // Values keep their full precision in the cell, and the format only shows
                        // one decimal.
                        workSheet.Cells[row, col++].Style.Numberformat.Format = "0.0";
                    }
                    else
                    {
                        workSheet.Cells[row, col++].Value = "---";
                    }

                row++;
            }

            var fi = new FileInfo(fileName);
            package.SaveAs(fi);

            // Every failure is logged and reported as false, which ExcelTSMItem_Click turns into
            // the error message.
            return true;
        }
        catch (Exception exc)
        {
            Logger.WriteError(exc);
            return false;
        }
        finally
        {
            dictLock.ExitWriteLock();
        }
    }

    private bool SaveTextFile(string fileName)
    {
        var dictLock = new ReaderWriterLockSlim();
        dictLock.EnterWriteLock();
        try
        {
            var seriesData = diagram.Dequeue();

            var timespans = seriesData.SelectMany(dict => dict.Keys).Distinct().ToList();
            timespans.Sort();

            Logger.WriteMessage(DiagramDict.ExportText(diagram.Name));

            // Overwrites any existing file, and the writer is closed when the try block ends.
            using var sw = new StreamWriter(fileName, false);

            var line = Properties.Resources.Datum;

            // The separator comes from the settings, so it also separates the header names.
            foreach (var series in diagram.ChartLines) line += settings.Seperator + series.Name;

            sw.WriteLine(line);

            foreach (var time in timespans)
            {
                line = DateTime.FromOADate(time).ToString("dd.MM.yyyy HH:mm:ss.ff");
                foreach (var values in seriesData)
                {
                    if (values.TryGetValue(time, out var value))
                    {
                        // Invariant culture fixes '.' as the decimal mark whatever the user's
                        // locale. Edge counts and signal levels are written without decimals (12.0
                        // becomes "12"), and temperatures with one decimal (23.46 becomes "23.5").
                        if (diagram.Type == ReadType.LightBarrier ||
                            diagram.Type == ReadType.SignalSparkassen)
                            line += settings.Seperator + string.Format(CultureInfo.InvariantCulture, "{0:F0}",
                                value);
                        else
                            line += settings.Seperator + string.Format(CultureInfo.InvariantCulture, "{0:F1}",
                                value);
                    }
                    else
                    {
                        // A missing value leaves an empty field, so every row keeps the same
                        // column count.
                        line += settings.Seperator;
                    }
                }

                sw.WriteLine(line);
            }

            return true;
        }
        catch (Exception exc)
        {
            Logger.WriteError(exc);
            return false;
        }
        finally
        {
            dictLock.ExitWriteLock();
        }
    }

    #endregion

}
