/*
 * Lets a technician pick one connected target and one of its channels, then read, edit, chart,
 * load, append, save and write back that channel's calibration table. All views share the single
 * list calibPoints: the grid sees it through bindingCalibPoints, and the chart is bound to it
 * directly. Every path that changes the list, whether device read, file load, append or grid edit,
 * sorts it with CalibPointComp and then rebinds or refreshes both views. Switching target or
 * closing the form first puts back the channel activation that was saved when the current target
 * was selected.
 */
using Belsator.Controls;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using Belsator.Views;
using Belsator.Logging;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using static Belsator.Device.Properties.Resources;

namespace Belsator.Device.Views
{
    public partial class FormKalibrationList : Form
    {
        /// <summary>
        /// Sits between the grid and calibPoints, so rows added or removed through it or the grid
        /// change the list itself.
        /// </summary>
        private readonly BindingSource bindingCalibPoints;
        /// <summary>
        /// Kept in the same order as the entries of cbFotemps, so the combo box's SelectedIndex can
        /// be used directly as an index into this list.
        /// </summary>
        private readonly List<ITarget> mTargets;
        private readonly IExportSettings settings;
        /// <summary>
        /// Replaced by a new instance in ReadCalib, which is why every read ends with
        /// BindCalibPoints to point both views at the current object.
        /// </summary>
        private List<ICalibPoint> calibPoints;
        private IBelsatorCom mBelsatorCom;
        private IHardwareConfiguration mBelsatorHardware;
        private IReleaseInformation mBelsatorRelease;
        private ITarget mTarget;
        /// <summary>
        /// Channel activation read from the current target when it was selected. It is null if that
        /// read failed, in which case all channels are activated again on switch or close.
        /// </summary>
        private System.Collections.BitArray restoreChannelSetup;

        /// <summary>
        /// Initialisiert eine neue Instanz der Klasse.
        /// </summary>
        /// <param name="list">Liste von angeschlossenen Targets.</param>
        /// <param name="exportSettings">ExportSettings-Instanz.</param>
        public FormKalibrationList(IEnumerable<ITarget> list, IExportSettings exportSettings)
        {
            this.InitializeComponent();
            this.settings = exportSettings;
            this.calibPoints = new List<ICalibPoint>();
            this.bindingCalibPoints = new BindingSource();
            this.dgViewCalib.DataSource = this.bindingCalibPoints;
            this.dgViewCalib.DataSource = this.bindingCalibPoints;

            // Copied once with ToList, so the positions matched by the combo items below stay
            // fixed for the life of the form.
            this.mTargets = list.ToList();
            foreach (ITarget target in this.mTargets)
            {
                this.cbFotemps.Items.Add(target.ToString());
            }
        }

        /// <summary>
        /// Stellt die Daten im UI dar.
        /// </summary>
        private void BindCalibPoints()
        {
            // Sorting before binding makes the grid order and the chart line follow the
            // CalibPointComp ordering.
            this.calibPoints.Sort(new CalibPointComp());
            this.chart1.DataSource = this.calibPoints;
            this.chart1.Series[0].XValueMember = "Edge";
            this.chart1.Series[0].YValueMembers = "Temp";
            // The chart takes a snapshot of the list at DataBind, so every later change to
            // calibPoints needs another DataBind call to show up.
            this.chart1.DataBind();

            // Reassigning the source makes the grid pick up a calibPoints instance that may have
            // been replaced since the last bind.
            this.bindingCalibPoints.DataSource = this.calibPoints;
            // Mono's DataGridView makes its columns and rows only when its own DataSource is set,
            // not when the BindingSource's source changes (ReleaseCalibPoints detached it).
            this.dgViewCalib.DataSource = this.bindingCalibPoints;
        }

        /// <summary>
        /// Handles the BtnAddRow.Click-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnAddRow_Click(object sender, EventArgs e)
        {
            try
            {
                // The limit of 16 is checked before adding, so a table with 15 points still
                // accepts one more row and a table with 16 refuses it.
                if (this.calibPoints.Count >= 16) // max. Anzahl Calib-Pointse überschritten?
                    throw new OutOfRangeException("calibPoints.Count", this.calibPoints.Count, MaxCalibPointsErrorString);

                // Adding through the BindingSource puts the new point into calibPoints and the
                // grid at the same time; the sort that follows moves it to its ordered place.
                this.bindingCalibPoints.Add(new CalibPoint());
                this.calibPoints.Sort(new CalibPointComp());
                this.dgViewCalib.Refresh();

                this.chart1.DataBind();
            }
            catch (OutOfRangeException exc)
            {
                Logger.ShowError(exc.Message, exc);
            }
            catch (Exception exc)
            {
                Logger.ShowError(UnknownError, exc);
            }
        }

        /// <summary>
        /// Hängt die Daten aus der ausgewählten Datei an.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnFileAppend_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = CalibLadenCaption;
                    openFileDialog.InitialDirectory = this.settings.CustomDataPath;
                    openFileDialog.Filter = "Calib-Dateien (*.cal)|*.cal|Alle Dateien (*.*)|*.*";
                    openFileDialog.FilterIndex = 1;

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The folder of the chosen file is stored and used as InitialDirectory
                        // for the next file dialog.
                        this.settings.CustomDataPath = Path.GetDirectoryName(openFileDialog.FileName);

                        using (var sr = new StreamReader(openFileDialog.FileName))
                        {
                            // Passing false unbinds the views but keeps the current points, so the
                            // file's lines are added after them. Unbinding waits for the file to
                            // open, so a file that cannot be opened leaves the table bound.
                            this.ReleaseCalibPoints(false);

                            try
                            {
                                string line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // The count includes the points already present. For example,
                                    // 10 existing points plus a file of 8 lines adds 6 points,
                                    // then the seventh line raises the error and reading stops
                                    // with 16 points.
                                    if (this.calibPoints.Count >= 16) // max. Anzahl Calib-Points überschritten?
                                        throw new OutOfRangeException(
                                            "calibPoints.Count",
                                            this.calibPoints.Count,
                                            MaxCalibPointsErrorString);

                                    // Split without arguments splits on whitespace, so each line
                                    // must hold the edge first and the temperature second. A line
                                    // with fewer than two tokens, including a blank line, throws
                                    // here, and the generic catch below ends reading.
                                    var split = line.Split();

                                    this.calibPoints.Add(new CalibPoint(split[0], split[1]));
                                }
                            }
                            catch (OutOfRangeException exc)
                            {
                                // The inner catches report the problem but let execution continue
                                // to BindCalibPoints, so points read before the failure stay in
                                // the table and are shown.
                                Logger.ShowError(exc.Message, exc);
                            }
                            catch (Exception exc)
                            {
                                Logger.ShowError(UnknownError, exc);
                            }
                        }

                        this.BindCalibPoints();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                // Reached for failures outside the line loop, such as a file that cannot be
                // opened.
                Logger.ShowError(DateiLadeFehler, exc);
            }
        }

        /// <summary>
        /// Liest die Daten aus der ausgewählten Datei.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnFileLoad_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog openFileDialog = new OpenFileDialog())
                {
                    openFileDialog.Title = CalibLadenCaption;
                    openFileDialog.InitialDirectory = this.settings.CustomDataPath;
                    openFileDialog.Filter = "Calib-Dateien (*.cal)|*.cal|Alle Dateien (*.*)|*.*";
                    openFileDialog.FilterIndex = 1;

                    if (openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.settings.CustomDataPath = Path.GetDirectoryName(openFileDialog.FileName);

                        using (var sr = new StreamReader(openFileDialog.FileName))
                        {
                            // The default argument clears calibPoints, so the file replaces the
                            // table instead of extending it; a file that cannot be opened leaves
                            // the table as it was.
                            this.ReleaseCalibPoints();

                            try
                            {
                                string line;
                                while ((line = sr.ReadLine()) != null)
                                {
                                    // Starting from an empty list, a file with more than 16 lines
                                    // keeps its first 16 points, and the error is shown when the
                                    // seventh-teenth line is reached.
                                    if (this.calibPoints.Count >= 16) // max. Anzahl Calib-Pointse überschritten?
                                        throw new OutOfRangeException(
                                            "calibPoints.Count",
                                            this.calibPoints.Count,
                                            MaxCalibPointsErrorString);

                                    var split = line.Split();

                                    this.calibPoints.Add(new CalibPoint(split[0], split[1]));
                                }
                            }
                            catch (OutOfRangeException exc)
                            {
                                Logger.ShowError(exc.Message, exc);
                            }
                            catch (Exception exc)
                            {
                                Logger.ShowError(UnknownError, exc);
                            }
                        }

                        this.BindCalibPoints();
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.ShowError(DateiLadeFehler, exc);
            }
        }

        /// <summary>
        /// Speichert die Messdaten in ausgewählter Datei.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnFileSave_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog saveFileDialog = new SaveFileDialog())
                {
                    saveFileDialog.Title = CalibSpeichernCaption;
                    saveFileDialog.InitialDirectory = this.settings.CustomDataPath;
                    saveFileDialog.Filter = "Calib-Dateien (*.cal)|*.cal|Alle Dateien (*.*)|*.*";
                    saveFileDialog.FilterIndex = 1;
                    saveFileDialog.DefaultExt = "csv";
                    // The suggested name comes from GetFileName, which uses mTarget, so this
                    // relies on a target having been selected.
                    saveFileDialog.FileName = $"{this.GetFileName()}";

                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        this.settings.CustomDataPath = Path.GetDirectoryName(saveFileDialog.FileName);

                        using (var sr = new StreamWriter(saveFileDialog.FileName))
                        {
                            foreach (ICalibPoint calibPoint in this.calibPoints)
                            {
                                // Writes one "Edge Temp" pair per line, separated by a single
                                // space, which is the layout the load and append parsers split on.
                                sr.WriteLine($"{calibPoint.Edge} {calibPoint.Temp}");
                            }
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.ShowError(DateiSpeichernFehler, exc);
            }
        }

        /// <summary>
        /// Ließt den Kalibriersatz aus dem Gerät.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnReadCalib_Click(object sender, EventArgs e)
        {
            try
            {
                // ReadCalib reports device failures itself; this catch only covers exceptions
                // thrown inside it.
                this.ReadCalib();
            }
            catch (Exception exc)
            {
                Logger.ShowError(ReadCalibErrorString, exc);
            }
        }

        /// <summary>
        /// Handles the BtnRemoveRow.Click-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnRemoveRow_Click(object sender, EventArgs e)
        {
            try
            {
                // Removing through the BindingSource also removes the matching point from
                // calibPoints (Mono's grid drops only a row of its own when asked directly).
                foreach (DataGridViewRow selectedRow in this.dgViewCalib.SelectedRows)
                {
                    this.bindingCalibPoints.RemoveAt(selectedRow.Index);
                }

                // The chart is rebound so that its line drops the removed points.
                this.chart1.DataBind();
            }
            catch (Exception exc)
            {
                Logger.ShowError(UnknownError, exc);
            }
        }

        /// <summary>
        /// Handles the BtnWriteCalib.Click-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void BtnWriteCalib_Click(object sender, EventArgs e)
        {
            try
            {
                // The table is written to the channel that is currently active on the device, not
                // to the value shown in nudChannel.
                int actualChannel = this.mTarget.ActualChannel;
                List<ICalibPoint> list = this.calibPoints;
                // Only the last entry is compared with MaxEdge, which relies on the list having
                // been sorted with CalibPointComp on every bind and edit. An empty table makes
                // Last throw, and that exception ends in the generic catch with UnknownError.
                if (list.Last().Edge >= this.mBelsatorHardware.MaxEdge)
                {
                    throw new OutOfRangeException("data", (int)list.Last().Edge, Belsator.Device.Properties.Resources.Edge);
                }

                Logger.WriteMessage(ChannelDict.WriteCalib(this.mTarget.SerialNumber, actualChannel));

                RspState state = ((IBelsatorComCalibExtension)this.mBelsatorCom).SetCalibrationLUT(actualChannel, list);
                // Accepted_MustNotRevert is the only state treated as success. Every other state,
                // even one that is not an error elsewhere, is turned into a CommunicationException
                // whose Label is shown to the user.
                if (state == RspState.Accepted_MustNotRevert)
                {
                    MessageCheckBox.ShowAgreement(
                        Belsator.Device.Properties.Resources.WriteCalibString,
                        Belsator.Device.Properties.Resources.CalibrationCaption);
                }
                else
                {
                    throw new CommunicationException(Belsator.Device.Properties.Resources.WriteCalibErrorString, state);
                }
            }
            catch (OutOfRangeException exc)
            {
                Logger.ShowError(exc.Message, exc);
            }
            catch (CommunicationException exc)
            {
                Logger.ShowError(exc.Label, exc);
            }
            catch (Exception exc)
            {
                Logger.ShowError(UnknownError, exc);
            }
        }

        /// <summary>
        /// Handles the CbFotemps.SelectedIndexChanged-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private async void CbFotemps_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The previous target is restored before mTarget is reassigned below. Restoring after
            // that would change the newly chosen device instead.
            if (this.mTarget != null)
            {
                this.ClearDeviceParameter();
                if (this.restoreChannelSetup != null)
                {
                    this.mTarget.RestoreChannelSetup(this.restoreChannelSetup);
                }
                else
                {
                    this.mTarget.ActivateAllChannels();
                }
            }

            this.mTarget = this.mTargets[this.cbFotemps.SelectedIndex];
            this.mBelsatorCom = this.mTarget.BelsatorCom;
            this.mBelsatorHardware = this.mTarget.BelsatorHardware;
            this.mBelsatorRelease = this.mTarget.BelsatorRelease;

            try
            {
                this.tbSerialNum.Text = this.mTarget.SerialNumber;
                this.tbFWRelease.Text = this.mBelsatorRelease.FirmwareRelease;
                this.tbFWLibRel.Text = this.mBelsatorRelease.FirmwareLibraryRelease;
                this.nudChannel.Maximum = this.mTarget.ChannelCnt;
                this.tbCCDName.Text = this.mTarget.BelsatorHardware.CCDName;
                this.tbCCDPixel.Text = this.mTarget.BelsatorHardware.CCDPixel.ToString();
                // The new target's activation is saved before a single channel is activated, so it
                // can be put back on the next switch or on close.
                if (this.mBelsatorCom.GetActiveChannel(out System.Collections.BitArray channels) == RspState.Success)
                {
                    this.restoreChannelSetup = channels;
                }
                else
                {
                    this.restoreChannelSetup = null;
                }

                // Starts on channel 1. On success the spinner shows the channel the device
                // actually reports, and that channel's table is read.
                var result = await this.mTarget.TryActivateOneChannelAsync(1);
                if (result.IsSuccess)
                {
                    this.nudChannel.Value = this.mTarget.ActualChannel;
                    this.ReadCalib();
                }
                else
                {
                    // 9999 is the same value that the designer sets as nudChannel's ErrorValue.
                    this.nudChannel.Value = BelsatorErrorValues.IntError;
                    Logger.ShowError(result);
                }

                // The controls are enabled even if channel activation failed; they are disabled
                // only when an exception is thrown.
                this.nudChannel.Enabled = true;
                this.btnAddRow.Enabled = true;
                this.btnRemoveRow.Enabled = true;
                this.btnReadCalib.Enabled = true;
                this.btnWriteCalib.Enabled = true;
                this.btnFileLoad.Enabled = true;
                this.btnFileAppend.Enabled = true;
                this.btnFileSave.Enabled = true;
            }
            catch (Exception exc)
            {
                Logger.ShowError(UnknownError, exc);
                this.nudChannel.Enabled = false;
                this.btnAddRow.Enabled = false;
                this.btnRemoveRow.Enabled = false;
                this.btnReadCalib.Enabled = false;
                this.btnWriteCalib.Enabled = false;
                this.btnFileLoad.Enabled = false;
                this.btnFileAppend.Enabled = false;
                this.btnFileSave.Enabled = false;
            }
        }

        /// <summary>
        /// Leert die geräteabhängigen Eigenschaften.
        /// </summary>
        private void ClearDeviceParameter()
        {
            this.tbSerialNum.Text = "";
            this.tbFWRelease.Text = "";
            this.tbFWLibRel.Text = "";
            this.tbCCDName.Text = "";
            this.tbCCDPixel.Text = "";
        }

        /// <summary>
        /// Handles the dgViewCalib.CellValueChanged-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void DgViewCalib_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Re-sorting after each cell edit keeps the list ordered for the chart line and for
            // the last-entry check before writing.
            this.calibPoints.Sort(new CalibPointComp());
            this.dgViewCalib.Refresh();

            this.chart1.DataBind();
        }

        /// <summary>
        /// Nummeriert die Zeilen im dgViewCalib.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void DgViewCalib_RowPostPaint(object sender, DataGridViewRowPostPaintEventArgs e)
        {
            using (SolidBrush b = new SolidBrush(this.dgViewCalib.RowHeadersDefaultCellStyle.ForeColor))
            {
                // Draws the 1-based row number into the row header, offset 10 px right and 4 px
                // down from the row's top-left corner.
                e.Graphics.DrawString(
                    (e.RowIndex + 1).ToString(),
                    e.InheritedRowStyle.Font ?? this.dgViewCalib.Font,
                    b,
                    e.RowBounds.Location.X + 10,
                    e.RowBounds.Location.Y + 4);
            }
        }

        /// <summary>
        /// Handles the Form.Closing-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void FormChannelParams_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Does the same restore as a target switch, so the device is not left with only the
            // calibrated channel active.
            if (this.mTarget != null)
            {
                this.ClearDeviceParameter();
                if (this.restoreChannelSetup != null)
                {
                    this.mTarget.RestoreChannelSetup(this.restoreChannelSetup);
                }
                else
                {
                    this.mTarget.ActivateAllChannels();
                }
            }
        }

        /// <summary>
        /// Handles the Form.Show-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private void FormKalibrationList_Shown(object sender, EventArgs e)
        {
            if (this.settings.ShowCertLostInfo)
            {
                var result = MessageCheckBox.ShowQuestion(
                            LostCertInfo,
                            Belsator.Device.Properties.Resources.CalibrationCaption,
                            SureStatement,
                            MessageBoxButtons.OK,
                            MessageCheckBoxIcon.Information);

                // If the user ticks the box, result.Value is true and the notice is switched off
                // for later openings.
                this.settings.ShowCertLostInfo = !result.Value;
            }
        }

        /// <summary>
        /// Erzeugt einen Dateinamen nach vorgegebenem Schema.
        /// </summary>
        private string GetFileName()
        {
            DateTime date = DateTime.Today;

            // Month and day are zero-padded to two digits each. For example, month 3, day 5,
            // serial S1 and channel 3 produce the year followed by 0305_S1_3.cal.
            return Convert.ToString(date.Year) + string.Format("{0:D2}{1:D2}_{2}_{3}.cal", date.Month, date.Day, this.mTarget.SerialNumber, this.mTarget.ActualChannel);
        }

        /// <summary>
        /// Handles the NudChannel.ValueChanged-Event.
        /// </summary>
        /// <param name="sender">Source of the event.</param>
        /// <param name="e">Event data.</param>
        private async void NudChannel_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // DoEvents lets the wait cursor appear before the await starts the device call.
                Application.UseWaitCursor = true;
                Application.DoEvents();

                var result = await this.mTarget.TryActivateOneChannelAsync((int)this.nudChannel.Value);
                if (result.IsSuccess)
                {
                    // Writing the value back inside this handler sets the spinner to the channel
                    // the device reports.
                    this.nudChannel.Value = this.mTarget.ActualChannel;
                    this.ReadCalib();
                }
                else
                {
                    this.nudChannel.Value = BelsatorErrorValues.IntError;
                    Logger.ShowError(result);
                }
            }
            catch (Exception exc)
            {
                Logger.ShowError(UnknownError, exc);
            }
            finally
            {
                // Runs after both success and failure, so the wait cursor is never left on.
                Application.UseWaitCursor = false;
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Ließt den Kalibriersatz aus dem aktuellen Kanal des ausgewählten FOTEMPs.
        /// </summary>
        private void ReadCalib()
        {
            // Empties and unbinds the old list before the device call replaces calibPoints with a
            // new instance through the out parameter.
            this.ReleaseCalibPoints();
            int actualChannel = this.mTarget.ActualChannel;

            Logger.WriteMessage(ChannelDict.ReadCalib(this.mTarget.SerialNumber, actualChannel));

            RspState state = ((IBelsatorComCalibExtension)this.mBelsatorCom).GetCalibrationLUT(actualChannel, out this.calibPoints);

            bool success = state == RspState.Success;

            // On failure the error is shown, but the views are still rebound to whatever the call
            // left in calibPoints.
            if (!success)
            {
                Logger.ShowError(ComResult.Failure(
                        Belsator.Device.Properties.Resources.ReadCalibErrorString,
                        state,
                        CommunicationErrorDict.ReadCalib));
            }

            this.BindCalibPoints();
        }

        /// <summary>
        /// Leert die Datenquelle im DataGridView.
        /// </summary>
        /// <param name="clearSource">Flag zum leeren der Datenquelle</param>
        private void ReleaseCalibPoints(bool clearSource = true)
        {
            // The views are detached first so that clearing the list does not update bound
            // controls in the middle of a change.
            this.chart1.DataSource = null;
            this.dgViewCalib.DataSource = null;
            this.bindingCalibPoints.DataSource = null;

            if (clearSource)
            {
                this.calibPoints.Clear();
            }
        }
    }
}
