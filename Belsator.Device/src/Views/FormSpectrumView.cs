/*
 * Shows one loaded set of spectra as chart series with a matching legend panel, and keeps the
 * chart's axis limits in step with two pairs of spin boxes. Both load commands pick a file, read
 * it on a worker thread through an import class into an IData object, then hand it to SetNewData
 * on the UI thread, which fills the chart and the legend. The field data holds the current set;
 * saving reads it, and the form disposes it. Every file dialog reads and writes
 * settings.CustomDataPath, so each one opens in the last folder used. Saving writes the chart to
 * PNG and then widens that image with a rendering of the legend panel.
 */
using Belsator.Controls;
using Belsator.Device.Controls;
using Belsator.Device.Properties;
using Belsator.Device.Records;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Interfaces.Data;
using Belsator.IO.Import;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Drawing;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms.DataVisualization.Charting;

namespace Belsator.Device.Views
{
    public partial class FormSpectrumView : System.Windows.Forms.Form
    {
        /// <summary>
        /// Shared export settings; only CustomDataPath is used here, as the start folder of every
        /// file dialog.
        /// </summary>
        private readonly IExportSettings settings;
        /// <summary>
        /// The spectrum set now shown; null until the first load succeeds, and replaced by
        /// SetNewData.
        /// </summary>
        private IData data;

        public FormSpectrumView(IExportSettings exportSettings)
        {
            InitializeComponent();

            settings = exportSettings;

            statusStrip1.Renderer = new ToolStripStatusLabelRenderer();

            // Each minimum box stops one below its maximum box's ceiling, and each maximum box
            // starts at 1. This lets the value-changed handlers always push the opposite box one
            // step away without leaving its range: Y max at 1 sets Y min to 0, and X min at 511
            // sets X max to 512.
            nudYAxisMaximum.Maximum = ushort.MaxValue;
            nudYAxisMaximum.Minimum = 1;
            nudYAxisMinimum.Maximum = ushort.MaxValue - 1;
            nudYAxisMinimum.Minimum = lowerLimit;
            nudXAxisMaximum.Maximum = upperLineLimit;
            nudXAxisMaximum.Minimum = 1;
            nudXAxisMinimum.Maximum = 511; 
            nudXAxisMinimum.Minimum = lowerLimit;
        }

        #region events

        private void SaveDiaAsImg_Click(object sender, EventArgs e)
        {
            try
            {
                using (System.Windows.Forms.SaveFileDialog sfile = new System.Windows.Forms.SaveFileDialog())
                {
                    sfile.Title = Resources.ImageSpeichernCaption;
                    sfile.InitialDirectory = settings.CustomDataPath;
                    sfile.Filter = "PNG files (*.png)|*.png|All files (*.*)|*.*";
                    sfile.FilterIndex = 1;
                    sfile.DefaultExt = "png";
                    sfile.FileName = data.Name;

                    if (sfile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        Logger.WriteMessage(DiagramDict.ExportImage(data.Name));

                        // The chart is written to the target file first and read back, so its
                        // rendered size sets the height of the combined image.
                        chart1.SaveImage(sfile.FileName, ChartImageFormat.Png);
                        Image imgChart = Image.FromFile(sfile.FileName);
                        // Renders the legend panel at its current on-screen size, to be placed to
                        // the right of the chart.
                        var bitmap = new Bitmap(flowLayoutPanel1.Width, flowLayoutPanel1.Height);
                        flowLayoutPanel1.DrawToBitmap(bitmap, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
                        // Mono draws a control without its children, so each child is drawn in its place.
                        foreach (System.Windows.Forms.Control child in flowLayoutPanel1.Controls) child.DrawToBitmap(bitmap, child.Bounds);

                        // A chart of 800x600 and a legend of 200x400 give a 1000x600 image. The
                        // legend is drawn at y = (600 - 400) / 2 = 100 to center it. A legend
                        // taller than the chart gets a negative offset and is cut at top and
                        // bottom.
                        Size newSize = new Size(imgChart.Width + bitmap.Width, imgChart.Height);

                        using (var fullImg = new Bitmap(newSize.Width, newSize.Height))
                        using (var gr = Graphics.FromImage(fullImg))
                        {
                            gr.DrawImage(imgChart, 0, 0, imgChart.Width, imgChart.Height);
                            // The strip behind the legend is filled white first, because the new
                            // bitmap starts transparent.
                            gr.FillRectangle(Brushes.White, imgChart.Width, 0, bitmap.Width, imgChart.Height);
                            gr.DrawImage(bitmap, imgChart.Width, (imgChart.Height - bitmap.Height) / 2, bitmap.Width, bitmap.Height);

                            // Image.FromFile keeps the file locked until the image is disposed, so
                            // imgChart must be released before fullImg.Save overwrites that same
                            // path.
                            imgChart.Dispose();
                            bitmap.Dispose();

                            fullImg.Save(sfile.FileName);
                        }

                        // The folder of the saved image becomes the start folder of the next
                        // dialog.
                        settings.CustomDataPath = Path.GetDirectoryName(sfile.FileName);
                        MessageCheckBox.ShowAgreement(Resources.DateiSpeichernFin, Resources.ImageSpeichernCaption);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.DateiSpeichernFehler, ex);
            }
        }

        /// <summary>
        /// Loads a CSV log through BelsatorSpecImport. Cancelling the dialog returns before
        /// anything is cleared, and the finally block still stops the progress indicator.
        /// </summary>
        private async void LoadSpecLogHW_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            try
            {
                using (System.Windows.Forms.OpenFileDialog ofile = new System.Windows.Forms.OpenFileDialog())
                {
                    ofile.Title = Resources.LoadSpecCaption;
                    ofile.InitialDirectory = settings.CustomDataPath;
                    ofile.Filter = "CSV files (*.csv)|*.csv";
                    ofile.FilterIndex = 1;

                    if (ofile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        filePath = ofile.FileName;
                        tsslPath.Text = filePath;
                        settings.CustomDataPath = Path.GetDirectoryName(filePath);
                    }
                    else { return; }
                }

                // Old series and legend items are removed and the axis groups disabled while
                // loading. If the load throws, the error is shown and the form stays empty with
                // both groups disabled until a later load succeeds.
                chart1.Series.Clear();
                flowLayoutPanel1.Controls.Clear();
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                progressIndicator1.Visible = true;
                progressIndicator1.Start();

                // The file is read on a thread-pool thread so the window keeps responding. The
                // await resumes on the UI thread, which SetNewData needs because it touches
                // controls. The fixed two-second wait keeps the progress indicator showing before
                // the data appears.
                BelsatorSpecData newData = await Task.Run(() => LoadBelsatorSpecData(filePath));
                await Task.Delay(2000);

                SetNewData(newData);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.DateiLadeFehler, ex);
            }
            finally
            {
                progressIndicator1.Stop();
                progressIndicator1.Visible = false;
            }
        }

        /// <summary>
        /// Same sequence as the CSV load, but reads an SPT file through AppSpecCsvImport into
        /// ApplicationSpecData.
        /// </summary>
        private async void LoadSpecLogSW_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            try
            {
                using (System.Windows.Forms.OpenFileDialog ofile = new System.Windows.Forms.OpenFileDialog())
                {
                    ofile.Title = Resources.LoadSpecCaption;
                    ofile.InitialDirectory = settings.CustomDataPath;
                    ofile.Filter = "SPT files (*.spt)|*.spt|All files (*.*)|*.*";
                    ofile.FilterIndex = 1;

                    if (ofile.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        filePath = ofile.FileName;
                        tsslPath.Text = filePath;
                        settings.CustomDataPath = Path.GetDirectoryName(filePath);
                    }
                    else { return; }
                }

                chart1.Series.Clear();
                flowLayoutPanel1.Controls.Clear();
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                progressIndicator1.Visible = true;
                progressIndicator1.Start();

                ApplicationSpecData newData = await Task.Run(() => LoadAppSpecData(filePath));
                await Task.Delay(2000);

                SetNewData(newData);
            }
            catch (Exception ex)
            {
                Logger.ShowError(Resources.DateiLadeFehler, ex);
            }
            finally
            {
                progressIndicator1.Stop();
                progressIndicator1.Visible = false;
            }
        }

        /// <summary>
        /// Keeps min below max. Setting the other box fires that box's own handler, which updates
        /// the chart's other limit. With min 50 and max lowered to 40, min becomes 39 and the axis
        /// shows 39 to 40.
        /// </summary>
        private void NudXAxisMaximum_ValueChanged(object sender, EventArgs e)
        {
            if (nudXAxisMaximum.Value <= nudXAxisMinimum.Value) { nudXAxisMinimum.Value = nudXAxisMaximum.Value - 1; }
            chart1.ChartAreas[0].AxisX.Maximum = (double)nudXAxisMaximum.Value;
        }

        /// <summary>
        /// Mirror of the maximum handler: raising the minimum to or past the maximum pushes the
        /// maximum to minimum + 1.
        /// </summary>
        private void NudXAxisMinimum_ValueChanged(object sender, EventArgs e)
        {
            if (nudXAxisMinimum.Value >= nudXAxisMaximum.Value) { nudXAxisMaximum.Value = nudXAxisMinimum.Value + 1; }
            chart1.ChartAreas[0].AxisX.Minimum = (double)nudXAxisMinimum.Value;
        }

        /// <summary>
        /// Same min-below-max rule as the X handlers, applied to the Y maximum.
        /// </summary>
        private void NumericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            if (nudYAxisMaximum.Value <= nudYAxisMinimum.Value) { nudYAxisMinimum.Value = nudYAxisMaximum.Value - 1; }
            chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;           
        }

        private void NumericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (nudYAxisMinimum.Value >= nudYAxisMaximum.Value) { nudYAxisMaximum.Value = nudYAxisMinimum.Value + 1; }
            chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
        }

        /// <summary>
        /// Only rbXAxisAuto is wired to this handler. It raises the event both when checked and
        /// when unchecked, so this handles switching in either direction.
        /// </summary>
        private void RbXAxis_CheckChanged(object sender, EventArgs e)
        {
            if (rbXAxisAuto.Checked)
            {
                // Auto mode pins X to start at 0 and clears the maximum with NaN so the chart
                // computes it from the data.
                chart1.ChartAreas[0].AxisX.Minimum = 0;
                chart1.ChartAreas[0].AxisX.Maximum = double.NaN;
                nudXAxisMaximum.Enabled = false;
                nudXAxisMinimum.Enabled = false;
            }
            else
            {
                try
                {
                    // Copies the current limits into the boxes; the axis then takes the boxes'
                    // values, also where an assignment changes nothing. A NaN limit makes the
                    // decimal cast throw, as does a value outside the box's range. The catch then
                    // selects the boxes' full range.
                    nudXAxisMaximum.Value = Math.Ceiling((decimal)chart1.ChartAreas[0].AxisX.Maximum);
                    nudXAxisMinimum.Value = Math.Floor((decimal)chart1.ChartAreas[0].AxisX.Minimum);
                }
                catch
                {
                    nudXAxisMinimum.Value = nudXAxisMinimum.Minimum;
                    nudXAxisMaximum.Value = nudXAxisMaximum.Maximum;
                }
                chart1.ChartAreas[0].AxisX.Minimum = (double)nudXAxisMinimum.Value;
                chart1.ChartAreas[0].AxisX.Maximum = (double)nudXAxisMaximum.Value;

                nudXAxisMaximum.Enabled = true;
                nudXAxisMinimum.Enabled = true;
            }
        }

        private void RbYAxis_CheckedChanged(object sender, EventArgs e)
        {
            if (rbYAxisAuto.Checked)
            {
                // NaN on both limits returns them to the chart's automatic scaling.
                // RecalculateAxesScale computes those limits now, so the check below can read
                // them.
                chart1.ChartAreas[0].AxisY.Minimum = double.NaN;
                chart1.ChartAreas[0].AxisY.Maximum = double.NaN;
                chart1.ChartAreas[0].RecalculateAxesScale();

                // A computed negative minimum is raised to 0, so in auto mode the Y axis never
                // starts below zero.
                if (chart1.ChartAreas[0].AxisY.Minimum < 0) { chart1.ChartAreas[0].AxisY.Minimum = 0; }

                nudYAxisMaximum.Enabled = false;
                nudYAxisMinimum.Enabled = false;
            }
            else
            {
                try
                {
                    // Same copy-and-fallback as for the X axis; a Y limit above 65535 or a NaN
                    // limit lands in the catch.
                    nudYAxisMaximum.Value = Math.Ceiling((decimal)chart1.ChartAreas[0].AxisY.Maximum);
                    nudYAxisMinimum.Value = Math.Floor((decimal)chart1.ChartAreas[0].AxisY.Minimum);
                }
                catch
                {
                    nudYAxisMinimum.Value = nudYAxisMinimum.Minimum;
                    nudYAxisMaximum.Value = nudYAxisMaximum.Maximum;
                }
                chart1.ChartAreas[0].AxisY.Minimum = (double)nudYAxisMinimum.Value;
                chart1.ChartAreas[0].AxisY.Maximum = (double)nudYAxisMaximum.Value;

                nudYAxisMaximum.Enabled = true;
                nudYAxisMinimum.Enabled = true;
            }
        }

        #endregion events

        /// <summary>
        /// Series are removed from the chart before the data object that produced them is disposed.
        /// data is null if nothing was loaded, hence the null check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            chart1.Series.Clear();
            data?.Dispose();

            if (disposing && components != null) { components.Dispose(); }
            base.Dispose(disposing);
        }

        #region private helpers

        /// <summary>
        /// Runs on a worker thread and touches no controls. Reads every row of the SPT file into a
        /// new set named after the file without its extension. The import is disposed when the loop
        /// ends or throws.
        /// </summary>
        private ApplicationSpecData LoadAppSpecData(string filePath)
        {
            using (var import = new AppSpecCsvImport(filePath))
            {
                ApplicationSpecData newData = new ApplicationSpecData(Path.GetFileNameWithoutExtension(filePath));

                int index = default;
                foreach (SpecRow row in import.ReadData())
                {
                    // Each row gets the next zero-based index; whether TryEnqueue accepts it does
                    // not change the count.
                    newData.TryEnqueue(row, index++);
                }

                // Length is the number of rows read: three rows get indices 0, 1 and 2 and Length
                // 3, and an empty file gives Length 0.
                newData.Length = index;
                return newData;
            }
        }

        /// <summary>
        /// Same loop as LoadAppSpecData, for CSV logs read through BelsatorSpecImport.
        /// </summary>
        private BelsatorSpecData LoadBelsatorSpecData(string filePath)
        {
            using (var import = new BelsatorSpecImport(filePath))
            {
                BelsatorSpecData newData = new BelsatorSpecData(Path.GetFileNameWithoutExtension(filePath));

                int index = default;
                foreach (SpecRow row in import.ReadData())
                {
                    newData.TryEnqueue(row, index++);
                }

                newData.Length = index;
                return newData;
            }
        }

        /// <summary>
        /// Must run on the UI thread. Makes newData current, titles the window with its name and
        /// shows its spectrum count in the status bar.
        /// </summary>
        private void SetNewData(IData newData)
        {
            data?.Dispose();
            data = newData;

            Text = data.Name;
            tsslElements.Text = data.Length + Resources.Spectra;

            groupBox1.Enabled = true;
            groupBox2.Enabled = true;
            chart1.Series.Clear();
            
            // Each chart line gets a legend item in flowLayoutPanel1; SaveDiaAsImg later draws
            // that panel next to the chart.
            foreach (var line in data.GetChartLines())
            {
                chart1.Series.Add(line);
                flowLayoutPanel1.Controls.Add(new DataLegendItem(line, true));
            }

            // Recomputes the axes for the new series and applies the same zero floor on Y as auto
            // mode. The spin boxes are not updated here.
            chart1.ChartAreas[0].RecalculateAxesScale();
            
            if (chart1.ChartAreas[0].AxisY.Minimum < 0) { chart1.ChartAreas[0].AxisY.Minimum = 0; }
        }

        #endregion private helpers

        #region fields

        private const decimal lowerLimit = decimal.Zero;
        private const decimal upperLineLimit = 512;
        private const decimal upperSpecLimit = ushort.MaxValue;

        #endregion fields
    }
}
