/*
 * A dialog for viewing and editing one device channel's calibration table. The user picks a device
 * in the combo box. The form then saves that device's active-channel mask, activates a single
 * channel, and reads the channel's table from the device into calibPoints. calibPoints is the one
 * list shared by the grid, the chart, file load and save, and the write to the device. Every path
 * that replaces or empties the list first calls ReleaseCalibPoints and then BindCalibPoints, so
 * the views never hold a stale instance. The saved mask is put back when another device is chosen
 * or the form closes.
 */
using Belsator.Assistent2.Properties;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using Belsator.Views;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using ResourceAssistent_GUIDlls = Belsator.Assistent2.Properties.Resources;

namespace Belsator.Assistent2.Plugins
{
    /// <summary>
    /// Dialog that reads, edits and writes one channel's calibration table. While a device is
    /// selected, only one of its channels is active. The earlier channel setup is put back when
    /// another device is picked or the form closes.
    /// </summary>
    public class FormKalibrationList : Form
    {
        /// <summary>
        /// Devices in combo order, so cbFotemps.SelectedIndex indexes this list directly. The
        /// constructor stores the caller's list reference.
        /// </summary>
        private readonly List<IAssistentTarget> mTargets;
        /// <summary>
        /// Supplies DataPath as the starting folder for both file dialogs. Also holds
        /// ShowCertLostInfo, which the Shown handler writes back.
        /// </summary>
        private readonly IAssistentSettings settings;
        /// <summary>
        /// Its Task is passed to every channel activation call, and Stack(methodName) tags where an
        /// error was reported.
        /// </summary>
        private readonly Source source;
        /// <summary>
        /// The grid's data source. Its DataSource is pointed at calibPoints in BindCalibPoints and
        /// set to null in ReleaseCalibPoints.
        /// </summary>
        private readonly BindingSource bindingCalibPoints;

        /// <summary>
        /// Starts empty, and GetCalibrationLUT can assign a new instance to it. Anything bound to
        /// it must therefore be rebound after ReadCalib.
        /// </summary>
        private List<ICalibPoint> calibPoints;
        /// <summary>
        /// Copied from mTarget on each device selection, and null until the first selection.
        /// </summary>
        private IBelsaTorCom mBelsatorCom;
        private IHardwareConfiguration mBelsatorHardware;
        private IReleaseInformation mBelsatorRelease;
        /// <summary>
        /// Null until a device is picked. Handlers that reach it before then throw
        /// NullReferenceException, which their catch blocks report.
        /// </summary>
        private IAssistentTarget mTarget;
        /// <summary>
        /// Active-channel mask read before a single channel is forced on. Null means the read did
        /// not return Ok, so all channels are activated instead of restoring.
        /// </summary>
        private BitArray restoreChannelSetup;
        /// <summary>
        /// Fills the combo box but does not select an item, so no device is active and no table is
        /// read until the user chooses one.
        /// </summary>
        public FormKalibrationList(List<IAssistentTarget> list)
        {
            // Must run first, because the lines below use the grid, the chart and the combo box it
            // creates.
            InitializeComponent();
            source = new Source(nameof(FormKalibrationList), "Kalibration");
            settings = Properties.Settings.Default;
            // An empty list, so the Count checks and Clear work before any device has been read.
            calibPoints = new List<ICalibPoint>();
            bindingCalibPoints = new BindingSource();
            dgViewCalib.DataSource = bindingCalibPoints;
            dgViewCalib.DataSource = bindingCalibPoints;
            mTargets = list;
            // Items are added in list order, which keeps combo index and mTargets index in step.
            foreach (ITarget target in mTargets)
            {
                _ = cbFotemps.Items.Add(target.ToString());
            }
        }

        /// <summary>
        /// Sorts with CalibPointComp before binding, so the grid, the chart and the list sent to
        /// the device share one order. Both views are rebound because ReadCalib can swap in a new
        /// list instance.
        /// </summary>
        private void BindCalibPoints()
        {
            // Sorting before DataBind means the chart's line runs through the points in comparer
            // order.
            calibPoints.Sort(new CalibPointComp());
            chart1.DataSource = calibPoints;
            // The member names are given as strings, so they must match the ICalibPoint property
            // names Edge and Temp.
            chart1.Series[0].XValueMember = "Edge";
            chart1.Series[0].YValueMembers = "Temp";
            // DataBind copies the current values into the series. Later edits to the list only
            // show after another DataBind.
            chart1.DataBind();
            bindingCalibPoints.DataSource = calibPoints;
        }

        /// <summary>
        /// Adds a default CalibPoint, then re-sorts so the new point takes its place among the
        /// others.
        /// </summary>
        private void BtnAddRow_Click(object sender, EventArgs e)
        {
            try
            {
                // A table holds at most 16 points, the same limit used when loading a file.
                if (calibPoints.Count >= 16)
                {
                    throw new OutOfRangeException(nameof(calibPoints.Count), calibPoints.Count,
                        ResourceAssistent_GUIDlls.MaxCalibPointsErrorString);
                }
                // Adding through the binding source adds to calibPoints, the bound list. The list
                // instance is unchanged, so a refresh is enough instead of a rebind.
                _ = bindingCalibPoints.Add(new CalibPoint());
                // Sorting changes positions inside the same list instance, so the grid only needs
                // a repaint.
                calibPoints.Sort(new CalibPointComp());
                dgViewCalib.Refresh();
                chart1.DataBind();
            }
            catch (IndexOutOfRangeException ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.Message);
            }
            catch (Exception ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.UnknownErrorString, ex.Message);
            }
        }

        /// <summary>
        /// Replaces the table with points read from a text file of "edge temp" lines, then rebinds
        /// whatever was read.
        /// </summary>
        private void BtnFileLoad_Click(object sender, EventArgs e)
        {
            try
            {
                using (var openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = ResourceAssistent_GUIDlls.CalibLadenCaption;
                    // Both dialogs start in the configured data folder.
                    openFileDialog.InitialDirectory = settings.DataPath;
                    // The filter lists *.cal first, and FilterIndex 1 selects it.
                    openFileDialog.Filter = "Calib-Dateien (*.cal)|*.cal|Alle Dateien (*.*)|*.*";
                    openFileDialog.FilterIndex = 1;

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        using (var sr = new StreamReader(openFileDialog.FileName))
                        {
                            // Clears once the file is open, so a loaded file replaces the table
                            // instead of appending to it, and a file that cannot be opened leaves
                            // the table bound.
                            ReleaseCalibPoints();

                            try
                            {
                                string line;

                                // Each line is "edge temp", split on whitespace, and extra tokens
                                // are ignored. A line with fewer than two tokens throws
                                // IndexOutOfRangeException, and points read before it stay in the
                                // list.
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // The check runs before each add. The sixteenth line is still
                                    // added and the seventeenth throws, so a 20-line file leaves
                                    // 16 points in the table.
                                    if (calibPoints.Count >= 16)
                                    {
                                        throw new OutOfRangeException(nameof(calibPoints.Count), calibPoints.Count,
                                            ResourceAssistent_GUIDlls.MaxCalibPointsErrorString);
                                    }
                                    // Split() with no arguments splits on whitespace and keeps
                                    // empty tokens. "10  20" with two spaces gives "10", "", "20",
                                    // so s[1] is an empty string.
                                    var s = line.Split();

                                    calibPoints.Add(new CalibPoint(s[0], s[1]));
                                }
                            }
                            catch (IndexOutOfRangeException ex)
                            {
                                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.Message);
                            }
                            catch (Exception ex)
                            {
                                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.UnknownErrorString, ex.Message);
                            }
                        }

                        // Outside the inner try, so a partly read file is still shown.
                        BindCalibPoints();
                    }
                }
            }
            catch (Exception ex)
            {
                // This outer handler covers the dialog and opening the file. Errors while reading
                // lines are handled by the inner try.
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.DateiLadeFehler, ex.Message);
            }
        }

        private void BtnFileSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (var saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = ResourceAssistent_GUIDlls.CalibSpeichernCaption;
                    saveFileDialog.InitialDirectory = settings.DataPath;
                    saveFileDialog.Filter = "Calib-Dateien (*.cal)|*.cal|Alle Dateien (*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.DefaultExt = "csv";

                    // The default name comes from mTarget, so it needs a selected device.
                    saveFileDialog.FileName = GetFileName();

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The StreamWriter path constructor replaces any existing file with the
                        // chosen name. Points are written in list order, which is the sorted
                        // order.
                        using (var sw = new StreamWriter(saveFileDialog.FileName))
                        {
                            foreach (ICalibPoint pt in calibPoints)
                            {
                                // Same "edge temp" format the loader reads back.
                                sw.WriteLine(pt.Edge + " " + pt.Temp);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.DateiSpeichernFehler, ex.Message);
            }
        }

        private void BtnReadCalib_Click(object sender, EventArgs e)
        {
            try
            {
                ReadCalib();
            }
            catch (Exception ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.ReadCalibErrorString, ex.Message);
            }
        }

        /// <summary>
        /// Each removed grid row also leaves calibPoints through the binding. The chart is then
        /// rebound once, after all removals.
        /// </summary>
        private void BtnRemoveRow_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (DataGridViewRow row in dgViewCalib.SelectedRows)
                {
                    // Removing a grid row removes the item from the bound list.
                    dgViewCalib.Rows.RemoveAt(row.Index);
                }
                chart1.DataBind();
            }
            catch (Exception ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.UnknownErrorString, ex.Message);
            }
        }

        private void BtnWriteCalib_Click(object sender, EventArgs e)
        {
            try
            {
                // Uses the channel the target reports as set, not the value shown in nudChannel.
                int ch = mTarget.SetChannel;
                // Refers to the same list instance, not a copy, so the device receives exactly
                // what the grid shows.
                List<ICalibPoint> l = calibPoints;

                // The list is sorted, so Last() holds the largest edge, which must stay below
                // MaxEdge. On an empty list Last() throws InvalidOperationException, and the
                // general handler reports it.
                if (l.Last().Edge >= mBelsatorHardware.MaxEdge)
                {
                    throw new ArgumentOutOfRangeException(ResourceAssistent_GUIDlls.Edge);
                }

                // Logs the channel before sending, so the attempt is recorded even when the device
                // does not acknowledge it.
                _ = Logger.WriteMessage(source.Task, ChannelDict.WriteCalib, ch.ToString());
                // Only Ack counts as success. Any other response becomes an exception reported
                // with WriteCalibErrorString.
                switch (mBelsatorCom.SetShortCalibrationLUT(ch, l))
                {
                    case Enums.RspState.Ack:
                        _ = MessageCheckBox.ShowAgreement(ResourceAssistent_GUIDlls.WriteCalibString, ResourceAssistent_GUIDlls.CalibrationCaption);
                        break;
                    default:
                        throw new InvalidOperationException(ErrorDict.WriteCalib);
                }
            }
            catch (ArgumentOutOfRangeException ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.Message);
            }
            catch (Exception ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.WriteCalibErrorString, ex.Message);
            }
        }

        /// <summary>
        /// Restores the previous device's channel setup before switching to the new one.
        /// </summary>
        private void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the first selection mTarget is null and nothing is restored. After that, the
            // previous device gets its mask back before the new one is taken.
            if (mTarget != null)
            {
                ClearDeviceParameter();

                if (restoreChannelSetup != null)
                {
                    _ = mTarget.RestoreChannelSetup(restoreChannelSetup, source.Task);
                }
                else
                {
                    _ = mTarget.ActivateAllChannels(source.Task);
                }
            }

            // Combo items were added in mTargets order, so the indices match.
            mTarget = mTargets[cbFotemps.SelectedIndex];
            // These handles come from the newly selected target, and every later handler uses them
            // until the next selection.
            mBelsatorCom = mTarget.BelsaTorCom;
            mBelsatorHardware = mTarget.BelsatorHardware;
            mBelsatorRelease = mTarget.BelsatorRelease;

            try
            {
                // Belsator Infos
                tbSerialNum.Text = mTarget.SerialNumber;
                tbFWRelease.Text = mBelsatorRelease.FWRelease;
                tbFWLibRel.Text = mBelsatorRelease.FWLibRelease;

                tbCCDName.Text = mTarget.BelsatorHardware.CCDName;
                // CCDPixel is a number and is shown using its ToString text.
                tbCCDPixel.Text = mTarget.BelsatorHardware.CCDPixel.ToString();

                // The mask is saved before channel 1 is activated below, so it can be restored
                // later.
                if (mBelsatorCom.GetActiveChannel(out BitArray ch) == Enums.RspState.Ok)
                {
                    // Holds the mask of the device that was just selected. The restore code above
                    // uses it for this same device when the selection changes again.
                    restoreChannelSetup = ch;
                }
                else
                {
                    restoreChannelSetup = null;
                }

                // Channels are numbered from 1, the designer minimum, up to ChannelCnt. A lower
                // maximum moves the value down and runs NudChannel_ValueChanged, so it is set only
                // after the mask is saved.
                nudChannel.Maximum = mTarget.ChannelCnt;

                // Always requests channel 1 first, whatever nudChannel showed for the previous
                // device.
                if (mTarget.ActivateOneChannel(1, source.Task))
                {
                    // If this changes the value, NudChannel_ValueChanged fires and activates and
                    // reads that channel as well.
                    nudChannel.Value = mTarget.SetChannel;
                    nudChannel.BackColor = BelsatorColors.OkColor;
                    // Reads the table of the channel the target reports as set, and replaces the
                    // grid and chart contents.
                    ReadCalib();
                }
                else
                {
                    nudChannel.BackColor = BelsatorColors.ErrorColor;
                }

                // Buttons are enabled only after the device info has loaded. Any exception above
                // disables them all.
                btnAddRow.Enabled = true;
                btnRemoveRow.Enabled = true;
                btnReadCalib.Enabled = true;
                btnWriteCalib.Enabled = true;
                btnFileLoad.Enabled = true;
                btnFileSave.Enabled = true;
            }
            catch (Exception ex)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name), ResourceAssistent_GUIDlls.UnknownErrorString, ex.Message);

                btnAddRow.Enabled = false;
                btnRemoveRow.Enabled = false;
                btnReadCalib.Enabled = false;
                btnWriteCalib.Enabled = false;
                btnFileLoad.Enabled = false;
                btnFileSave.Enabled = false;
            }
        }

        /// <summary>
        /// Clears only the info text boxes. The table, chart and channel control keep their
        /// contents until the next read.
        /// </summary>
        private void ClearDeviceParameter()
        {
            tbSerialNum.Text = "";
            tbFWRelease.Text = "";
            tbFWLibRel.Text = "";
            tbCCDName.Text = "";
            tbCCDPixel.Text = "";
        }

        /// <summary>
        /// Any cell edit re-sorts the list in place, so a changed edge moves to its new position.
        /// </summary>
        private void DgViewCalib_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Re-sorts after an edit so a changed edge moves to its place in the grid and the
            // chart.
            calibPoints.Sort(new CalibPointComp());
            dgViewCalib.Refresh();
            chart1.DataBind();
        }

        /// <summary>
        /// Draws the 1-based row number into the row header, 10 px right and 4 px down from the
        /// row's top-left corner.
        /// </summary>
        private void DgViewCalib_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            // A new brush is made and disposed for each painted row, using the header text colour.
            using (var b = new SolidBrush(dgViewCalib.RowHeadersDefaultCellStyle.ForeColor))
            {
                e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font, b,
                    e.RowBounds.Location.X + 10, e.RowBounds.Location.Y + 4);
            }
        }

        /// <summary>
        /// Closing restores the channel setup in the same way as switching device.
        /// </summary>
        private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Skipped when no device was ever selected, because then no mask was saved or changed.
            if (mTarget != null)
            {
                ClearDeviceParameter();

                if (restoreChannelSetup != null)
                {
                    _ = mTarget.RestoreChannelSetup(restoreChannelSetup, source.Task);
                }
                else
                {
                    _ = mTarget.ActivateAllChannels(source.Task);
                }
            }
        }

        /// <summary>
        /// Runs once, after the form is first shown, so the notice appears on top of the dialog.
        /// </summary>
        private void FormKalibrationList_Shown(object sender, EventArgs e)
        {
            if (settings.ShowCertLostInfo)
            {
                // Shows the certificate notice with an OK button and a checkbox. The checkbox
                // result decides whether the notice appears again.
                DialogBooleanResult result = MessageCheckBox.ShowQuestion(ResourceAssistent_GUIDlls.LostCertInfo,
                    ResourceAssistent_GUIDlls.CalibrationCaption, ResourceAssistent_GUIDlls.SureStatement, MessageBoxButtons.OK, Enums.MessageCheckBoxIcon.Info);
                // A true checkbox result turns the notice off for later openings.
                settings.ShowCertLostInfo = !result.Value;
            }
        }

        /// <summary>
        /// Builds a default name of year, two-digit month and day, serial and channel. Month 3 and
        /// day 5 give "0305", so the name ends "0305_&lt;serial&gt;_&lt;channel&gt;.cal".
        /// </summary>
        private string GetFileName()
        {
            // Uses the local date, so the name reflects the day the dialog was opened for saving.
            var date = DateTime.Today;

            return Convert.ToString(date.Year) + string.Format("{0:D2}{1:D2}_{2}_{3}.cal", date.Month, date.Day, mTarget.SerialNumber, mTarget.SetChannel);
        }

        /// <summary>
        /// Activates the channel the user selected and reloads its table. Setting Value to a
        /// different number from code raises this handler again.
        /// </summary>
        private void NudChannel_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // On success the control adopts the target's SetChannel, which can differ from the
                // requested value.
                if (mTarget.ActivateOneChannel((int)nudChannel.Value, source.Task))
                {
                    // If SetChannel differs from the requested value, this assignment re-enters
                    // the handler once with the adopted value. If they match, no event fires.
                    nudChannel.Value = mTarget.SetChannel;
                    nudChannel.BackColor = BelsatorColors.OkColor;
                    ReadCalib();
                }
                else
                {
                    nudChannel.BackColor = BelsatorColors.ErrorColor;
                }
            }
            catch (Exception ex)
            {
                // Errors here are shown in a plain message box rather than through Logger.
                _ = MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// GetCalibrationLUT replaces calibPoints through its out parameter, so the views are
        /// detached first and rebound afterwards. On a non-Ok state the error is shown, but binding
        /// still runs with whatever list the call returned.
        /// </summary>
        private void ReadCalib()
        {
            // Detaches the views and empties the old list before the out parameter replaces the
            // field.
            ReleaseCalibPoints();

            // Reads the channel the target reports, not the nudChannel value.
            int ch = mTarget.SetChannel;

            _ = Logger.WriteMessage(source.Task, ChannelDict.ReadCalib, ch.ToString());
            // The out argument writes straight into the field, so calibPoints refers to whatever
            // list the call returns, even on failure.
            Enums.RspState state = mBelsatorCom.GetCalibrationLUT(ch, out calibPoints);

            if (state != Enums.RspState.Ok)
            {
                _ = Logger.ShowError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ResourceAssistent_GUIDlls.ReadCalibErrorString,
                    Enums.StateToString.RspStateToString(state));
            }

            // Rebinds in every case, so after a failed read the views show the returned list,
            // which may be empty.
            BindCalibPoints();
        }

        /// <summary>
        /// Detaches chart and grid before emptying the list. List&lt;T&gt; raises no change
        /// notifications, so BindCalibPoints must rebind the views afterwards.
        /// </summary>
        private void ReleaseCalibPoints()
        {
            // Views are detached before Clear, so they do not redraw from a list that is being
            // emptied.
            chart1.DataSource = null;
            bindingCalibPoints.DataSource = null;

            calibPoints.Clear();
        }

        #region Designer

        /// <summary>
        /// Stays null unless the designer adds components to it, which is why Dispose checks it.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private TableLayoutPanel tableLayoutPanel2;
        private Panel panelSystem;
        private TextBox tbFWLibRel;
        private Label lblFWLibRel;
        private TextBox tbFWRelease;
        private Label lblFWRelease;
        private TextBox tbSerialNum;
        private Label lblSerialNum;
        private Panel panel2;
        private Panel panel6;
        /// <summary>
        /// Selection changes switch the active device and drive the whole load sequence.
        /// </summary>
        private ComboBox cbFotemps;
        private Label lblFotemps;
        private Panel panel7;
        /// <summary>
        /// Minimum 1 comes from the designer, and the maximum is set per device to ChannelCnt.
        /// </summary>
        private NumericUpDown nudChannel;
        private Label label1;
        private Panel panel1;
        private Panel panel3;
        /// <summary>
        /// Has one line series named "Calib", bound to Edge and Temp in BindCalibPoints.
        /// </summary>
        private Chart chart1;
        private TextBox tbCCDPixel;
        private TextBox tbCCDName;
        private Label lblPixel;
        private Label lblCCDLine;
        private Button btnFileSave;
        private Button btnFileLoad;
        private Button btnWriteCalib;
        private Button btnReadCalib;
        private Label lblImEx;
        private Label lblDevImEx;
        private Panel panel4;
        private Button btnRemoveRow;
        private Button btnAddRow;
        /// <summary>
        /// Full-row selection means SelectedRows covers every row the user marks for removal.
        /// </summary>
        private DataGridView dgViewCalib;

        /// <summary>
        /// Disposes designer components, then the form and its child controls through the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout, applies localized resources by control name and wires every event
        /// handler. nudChannel's ValueChanged is attached after Minimum and Value are set to 1, so
        /// setup itself does not activate a channel.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(FormKalibrationList));
            var chartArea1 = new ChartArea();
            var series1 = new Series();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panelSystem = new Panel();
            this.tbFWLibRel = new TextBox();
            this.lblFWLibRel = new Label();
            this.tbFWRelease = new TextBox();
            this.lblFWRelease = new Label();
            this.tbSerialNum = new TextBox();
            this.lblSerialNum = new Label();
            this.panel2 = new Panel();
            this.lblImEx = new Label();
            this.lblDevImEx = new Label();
            this.btnFileSave = new Button();
            this.btnFileLoad = new Button();
            this.btnWriteCalib = new Button();
            this.btnReadCalib = new Button();
            this.panel6 = new Panel();
            this.cbFotemps = new ComboBox();
            this.lblFotemps = new Label();
            this.panel7 = new Panel();
            this.label1 = new Label();
            this.nudChannel = new NumericUpDown();
            this.panel3 = new Panel();
            this.tbCCDPixel = new TextBox();
            this.tbCCDName = new TextBox();
            this.lblPixel = new Label();
            this.lblCCDLine = new Label();
            this.panel1 = new Panel();
            this.chart1 = new Chart();
            this.panel4 = new Panel();
            this.btnRemoveRow = new Button();
            this.btnAddRow = new Button();
            this.dgViewCalib = new DataGridView();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelSystem.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel6.SuspendLayout();
            this.panel7.SuspendLayout();
            ((ISupportInitialize)this.nudChannel).BeginInit();
            this.panel3.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.chart1).BeginInit();
            this.panel4.SuspendLayout();
            ((ISupportInitialize)this.dgViewCalib).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.panelSystem, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel6, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel7, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 2, 1);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panelSystem
            // 
            this.panelSystem.BackgroundImage = ResourceAssistent_GUIDlls.sysback;
            this.panelSystem.Controls.Add(this.tbFWLibRel);
            this.panelSystem.Controls.Add(this.lblFWLibRel);
            this.panelSystem.Controls.Add(this.tbFWRelease);
            this.panelSystem.Controls.Add(this.lblFWRelease);
            this.panelSystem.Controls.Add(this.tbSerialNum);
            this.panelSystem.Controls.Add(this.lblSerialNum);
            resources.ApplyResources(this.panelSystem, "panelSystem");
            this.panelSystem.Name = "panelSystem";
            // 
            // tbFWLibRel
            // 
            resources.ApplyResources(this.tbFWLibRel, "tbFWLibRel");
            this.tbFWLibRel.Name = "tbFWLibRel";
            this.tbFWLibRel.ReadOnly = true;
            this.tbFWLibRel.TabStop = false;
            // 
            // lblFWLibRel
            // 
            resources.ApplyResources(this.lblFWLibRel, "lblFWLibRel");
            this.lblFWLibRel.Name = "lblFWLibRel";
            // 
            // tbFWRelease
            // 
            resources.ApplyResources(this.tbFWRelease, "tbFWRelease");
            this.tbFWRelease.Name = "tbFWRelease";
            this.tbFWRelease.ReadOnly = true;
            this.tbFWRelease.TabStop = false;
            // 
            // lblFWRelease
            // 
            resources.ApplyResources(this.lblFWRelease, "lblFWRelease");
            this.lblFWRelease.Name = "lblFWRelease";
            // 
            // tbSerialNum
            // 
            resources.ApplyResources(this.tbSerialNum, "tbSerialNum");
            this.tbSerialNum.Name = "tbSerialNum";
            this.tbSerialNum.ReadOnly = true;
            this.tbSerialNum.TabStop = false;
            // 
            // lblSerialNum
            // 
            resources.ApplyResources(this.lblSerialNum, "lblSerialNum");
            this.lblSerialNum.Name = "lblSerialNum";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.lblImEx);
            this.panel2.Controls.Add(this.lblDevImEx);
            this.panel2.Controls.Add(this.btnFileSave);
            this.panel2.Controls.Add(this.btnFileLoad);
            this.panel2.Controls.Add(this.btnWriteCalib);
            this.panel2.Controls.Add(this.btnReadCalib);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // lblImEx
            // 
            resources.ApplyResources(this.lblImEx, "lblImEx");
            this.lblImEx.Name = "lblImEx";
            // 
            // lblDevImEx
            // 
            resources.ApplyResources(this.lblDevImEx, "lblDevImEx");
            this.lblDevImEx.Name = "lblDevImEx";
            // 
            // btnFileSave
            // 
            resources.ApplyResources(this.btnFileSave, "btnFileSave");
            this.btnFileSave.Image = ResourceAssistent_GUIDlls.save_small;
            this.btnFileSave.Name = "btnFileSave";
            this.btnFileSave.TabStop = false;
            this.btnFileSave.UseVisualStyleBackColor = true;
            this.btnFileSave.Click += new EventHandler(this.BtnFileSave_Click);
            // 
            // btnFileLoad
            // 
            resources.ApplyResources(this.btnFileLoad, "btnFileLoad");
            this.btnFileLoad.Image = ResourceAssistent_GUIDlls.ordner_small;
            this.btnFileLoad.Name = "btnFileLoad";
            this.btnFileLoad.TabStop = false;
            this.btnFileLoad.UseVisualStyleBackColor = true;
            this.btnFileLoad.Click += new EventHandler(this.BtnFileLoad_Click);
            // 
            // btnWriteCalib
            // 
            resources.ApplyResources(this.btnWriteCalib, "btnWriteCalib");
            this.btnWriteCalib.Image = ResourceAssistent_GUIDlls.herunterladen_small;
            this.btnWriteCalib.Name = "btnWriteCalib";
            this.btnWriteCalib.TabStop = false;
            this.btnWriteCalib.UseVisualStyleBackColor = true;
            this.btnWriteCalib.Click += new EventHandler(this.BtnWriteCalib_Click);
            // 
            // btnReadCalib
            // 
            resources.ApplyResources(this.btnReadCalib, "btnReadCalib");
            this.btnReadCalib.Image = ResourceAssistent_GUIDlls.hochladen_small;
            this.btnReadCalib.Name = "btnReadCalib";
            this.btnReadCalib.TabStop = false;
            this.btnReadCalib.UseVisualStyleBackColor = true;
            this.btnReadCalib.Click += new EventHandler(this.BtnReadCalib_Click);
            // 
            // panel6
            // 
            this.tableLayoutPanel2.SetColumnSpan(this.panel6, 2);
            this.panel6.Controls.Add(this.cbFotemps);
            this.panel6.Controls.Add(this.lblFotemps);
            resources.ApplyResources(this.panel6, "panel6");
            this.panel6.Name = "panel6";
            // 
            // cbFotemps
            // 
            this.cbFotemps.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbFotemps, "cbFotemps");
            this.cbFotemps.ForeColor = SystemColors.WindowText;
            this.cbFotemps.FormattingEnabled = true;
            this.cbFotemps.Name = "cbFotemps";
            this.cbFotemps.TabStop = false;
            this.cbFotemps.SelectedIndexChanged += new EventHandler(this.CbFotemps_SelectedIndexChanged);
            // 
            // lblFotemps
            // 
            resources.ApplyResources(this.lblFotemps, "lblFotemps");
            this.lblFotemps.Name = "lblFotemps";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.label1);
            this.panel7.Controls.Add(this.nudChannel);
            resources.ApplyResources(this.panel7, "panel7");
            this.panel7.Name = "panel7";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // nudChannel
            // 
            resources.ApplyResources(this.nudChannel, "nudChannel");
            this.nudChannel.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.Name = "nudChannel";
            this.nudChannel.TabStop = false;
            this.nudChannel.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudChannel.ValueChanged += new EventHandler(this.NudChannel_ValueChanged);
            // 
            // panel3
            // 
            this.panel3.BackgroundImage = ResourceAssistent_GUIDlls.ccdback;
            this.panel3.Controls.Add(this.tbCCDPixel);
            this.panel3.Controls.Add(this.tbCCDName);
            this.panel3.Controls.Add(this.lblPixel);
            this.panel3.Controls.Add(this.lblCCDLine);
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Name = "panel3";
            // 
            // tbCCDPixel
            // 
            resources.ApplyResources(this.tbCCDPixel, "tbCCDPixel");
            this.tbCCDPixel.Name = "tbCCDPixel";
            this.tbCCDPixel.ReadOnly = true;
            this.tbCCDPixel.TabStop = false;
            // 
            // tbCCDName
            // 
            resources.ApplyResources(this.tbCCDName, "tbCCDName");
            this.tbCCDName.Name = "tbCCDName";
            this.tbCCDName.ReadOnly = true;
            this.tbCCDName.TabStop = false;
            // 
            // lblPixel
            // 
            resources.ApplyResources(this.lblPixel, "lblPixel");
            this.lblPixel.Name = "lblPixel";
            // 
            // lblCCDLine
            // 
            resources.ApplyResources(this.lblCCDLine, "lblCCDLine");
            this.lblCCDLine.Name = "lblCCDLine";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chart1);
            this.panel1.Controls.Add(this.panel4);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chart1
            // 
            chartArea1.Name = "ChartArea1";
            this.chart1.ChartAreas.Add(chartArea1);
            resources.ApplyResources(this.chart1, "chart1");
            this.chart1.Name = "chart1";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = SeriesChartType.Line;
            series1.Name = "Calib";
            this.chart1.Series.Add(series1);
            this.chart1.TabStop = false;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.btnRemoveRow);
            this.panel4.Controls.Add(this.btnAddRow);
            this.panel4.Controls.Add(this.dgViewCalib);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // btnRemoveRow
            // 
            resources.ApplyResources(this.btnRemoveRow, "btnRemoveRow");
            this.btnRemoveRow.Image = ResourceAssistent_GUIDlls.remove_medium;
            this.btnRemoveRow.Name = "btnRemoveRow";
            this.btnRemoveRow.TabStop = false;
            this.btnRemoveRow.UseVisualStyleBackColor = true;
            this.btnRemoveRow.Click += new EventHandler(this.BtnRemoveRow_Click);
            // 
            // btnAddRow
            // 
            resources.ApplyResources(this.btnAddRow, "btnAddRow");
            this.btnAddRow.Image = ResourceAssistent_GUIDlls.add_medium;
            this.btnAddRow.Name = "btnAddRow";
            this.btnAddRow.TabStop = false;
            this.btnAddRow.UseVisualStyleBackColor = true;
            this.btnAddRow.Click += new EventHandler(this.BtnAddRow_Click);
            // 
            // dgViewCalib
            // 
            this.dgViewCalib.AllowUserToResizeColumns = false;
            this.dgViewCalib.AllowUserToResizeRows = false;
            this.dgViewCalib.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgViewCalib.EditMode = DataGridViewEditMode.EditOnKeystroke;
            resources.ApplyResources(this.dgViewCalib, "dgViewCalib");
            this.dgViewCalib.Name = "dgViewCalib";
            this.dgViewCalib.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgViewCalib.RowTemplate.Height = 18;
            this.dgViewCalib.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgViewCalib.ShowEditingIcon = false;
            this.dgViewCalib.TabStop = false;
            this.dgViewCalib.CellValueChanged += new DataGridViewCellEventHandler(this.DgViewCalib_CellValueChanged);
            this.dgViewCalib.RowPostPaint += new DataGridViewRowPostPaintEventHandler(this.DgViewCalib_RowPostPaint);
            // 
            // FormKalibrationList
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormKalibrationList";
            this.FormClosing += new FormClosingEventHandler(this.FormChannelParams_FormClosing);
            this.Shown += new EventHandler(this.FormKalibrationList_Shown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelSystem.ResumeLayout(false);
            this.panelSystem.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            ((ISupportInitialize)this.nudChannel).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.chart1).EndInit();
            this.panel4.ResumeLayout(false);
            ((ISupportInitialize)this.dgViewCalib).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
