/*
 * Scans the bus addresses behind one serial port on a BackgroundWorker and reports each device
 * that answers. StartPortScan runs Finder_DoWork, which opens the port when it is not already in
 * use. The loop then queries the current BusAddr of BelsaTorCom, builds a BelsaTorItem from the
 * replies, raises DeviceFound and moves on with SetNextAddr until it is cancelled or runs out of
 * addresses. Progress is kept in the static TotalPaths map, one bit per probed address under this
 * port's name, and PathsChanged is raised on every change. When the worker ends, for any reason,
 * PortScanReady carries the port name. BelsaTorCom, PortDevice and source must be set before
 * StartPortScan or Dispose are called.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using EventArgs = Belsator.Utilities.EventArgs;
using Belsator.Logging;
using Belsator.Dictionaries;
using Belsator.Interfaces;
using Belsator.Utilities;
using Belsator.Device.Utilities;
using Belsator.Enums;

namespace Belsator.Device.Models
{
    public abstract class BackgroundFinderBase
    {
        /// <summary>
        /// Static because TotalPaths is shared by all finders, so it is raised with a null sender.
        /// </summary>
        public static event EventHandler PathsChanged;

        public event EventHandler<BelsaTorItem> DeviceFound;

        public event EventHandler<string> PortScanReady;

        /// <summary>
        /// Keyed by serial port name, and bit n is set once bus address n has been probed. Entries
        /// are not created here, so a port with no entry gets no progress bits and no PathsChanged.
        /// </summary>
        public static ConcurrentDictionary<string, BitArray> TotalPaths = new ConcurrentDictionary<string, BitArray>();

        public IBelsaTorComFinder BelsaTorCom;

        public PortDeviceBase PortDevice;

        private readonly BackgroundWorker finder;

        public Source source;

        public BackgroundFinderBase()
        {
            // Cancellation must be supported here, or CancelAsync in StopPortScan and in the scan
            // loop would throw instead of ending the loop.
            finder = new BackgroundWorker { WorkerSupportsCancellation = true };
            finder.DoWork += Finder_DoWork;
            finder.RunWorkerCompleted += Finder_RunWorkerCompleted;
        }

        /// <summary>
        /// Closes and then disposes the communication object; any exception is logged as a
        /// close-port error and not rethrown.
        /// </summary>
        public void Dispose()
        {
            try
            {
                Logger.WriteMessage(source.Task, PortDict.ClosePort, PortDevice.SerialPort);
                BelsaTorCom.Close();
                BelsaTorCom.Dispose();
            }
            catch (Exception)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ClosePort);
            }
        }

        public void StartPortScan()
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a second start
            // during a scan is ignored.
            if (finder.IsBusy == false)
            {
                finder.RunWorkerAsync();
            }
        }

        public void StopPortScan()
        {
            if (finder.WorkerSupportsCancellation)
            {
                Logger.WriteMessage(source.Task, DeviceDict.StopScan, PortDevice.SerialPort);
                // Only requests cancellation. The loop checks it before the next address, so the
                // query in progress finishes first.
                finder.CancelAsync();
            }
        }
        protected virtual void OnDeviceFound(EventArgs<BelsaTorItem> e)
        {
            DeviceFound?.Invoke(this, e.Value);
        }
        protected virtual void OnPathsChanged(System.EventArgs e)
        {
            PathsChanged?.Invoke(null, e);
        }
        protected virtual void OnPortScanReady(EventArgs<string> e)
        {
            PortScanReady?.Invoke(this, e.Value);
        }


        /// <summary>
        /// Runs on a thread-pool thread, so DeviceFound and PathsChanged handlers run off the
        /// caller's thread. Every exception is caught and logged here, so the worker completes
        /// normally and PortScanReady still fires.
        /// </summary>
        private void Finder_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Opens the port only when no other user holds it, then waits 100 ms before the
                // first query.
                if (PortDevice.Type == PortUsingType.None)
                {
                    Logger.WriteMessage(source.Task, PortDict.OpenPort, PortDevice.SerialPort);
                    BelsaTorCom.Open();
                    Thread.Sleep(100);
                }

                while (!finder.CancellationPending)
                {
                    // BusAddr is logged as two hex digits, e.g. address 10 gives "A0A" or "Modbus
                    // ID 0A".
                    if (BelsaTorCom.CommunicationType == ComType.Addressing)
                        Logger.WriteMessage(source.Task, DeviceDict.ReadAt, $"A{BelsaTorCom.BusAddr:X2}");
                    else
                        Logger.WriteMessage(source.Task, DeviceDict.ReadAt, $"Modbus ID {BelsaTorCom.BusAddr:X2}");

                    BelsaTorItem tItem = new BelsaTorItem(BelsaTorCom.CommunicationType);

                    // An acknowledged model name is taken as a device present at this address. The
                    // later queries fall back to defaults when they go unanswered.
                    if (BelsaTorCom.GetModelName(out var tName) == RspState.Ack)
                    {
                        tItem.Name = tName;
                        tItem.SerialNum = BelsaTorCom.GetSerialNumber(out var tSerial) == RspState.Ack ? tSerial : "";
                        if (BelsaTorCom.GetFirmwareRelease(out var tFWRelease) == RspState.Ack)
                            tItem.Release.SetFWRelease(tFWRelease);
                        else
                            tItem.Release.SetFWRelease("1.000");

                        if (BelsaTorCom.GetLibraryRelease(out var tLibRelease) == RspState.Ack)
                            tItem.Release.SetFWLibRelease(tLibRelease);
                        else
                            tItem.Release.SetFWLibRelease("1.000");

                        // When CheckRelease(3, 1, 202) is true, the hardware comes from one
                        // configuration query, which defaults to 16 cleared bits. Otherwise
                        // analog, relay and logging are each probed separately.
                        if (tItem.Release.CheckRelease(3, 1, 202))
                        {
                            if (BelsaTorCom.GetHardwareConfiguration(out var tConfiguration) == RspState.Ack)
                            {
                                tItem.Hardware.SetHardwareConfiguration(tConfiguration, tItem.Release);
                            } 
                            else tItem.Hardware.SetHardwareConfiguration(new BitArray(0x10, false), tItem.Release);
                        }
                        else
                        {
                            if (BelsaTorCom.GetAnalogAck()) tItem.Hardware.ActivateAnalog();
                            if (BelsaTorCom.GetRelayAck()) tItem.Hardware.ActivateRelay();
                            if (BelsaTorCom.GetLoggingAck()) tItem.Hardware.ActivateLogging();
                        }

                        // A channel count of 0 means the device did not answer this query.
                        tItem.ChannelCnt = BelsaTorCom.GetChannelNumber(out var tCount) == RspState.Ack ? tCount : (byte)0;

                        tItem.PortName = PortDevice.SerialPort;
                        tItem.Address = BelsaTorCom.BusAddr;

                        Logger.WriteMessage(source.Task, DeviceDict.FindDevice, tItem.SerialNum);
                        OnDeviceFound(new EventArgs<BelsaTorItem>(tItem));
                        
                        // A device found at address 0 ends the scan and marks every path of this
                        // port finished.
                        if (BelsaTorCom.BusAddr == 0x00)
                        {
                            SetPathsFinished();
                            finder.CancelAsync();
                        }
                        else
                        {
                            SetPathFinished(BelsaTorCom.BusAddr);
                            // False from SetNextAddr means no address is left, and CancelAsync
                            // then stops the loop after this pass.
                            if (BelsaTorCom.SetNextAddr() == false)
                                finder.CancelAsync();
                        }
                    }
                    else
                    {
                        // An address with no answer is still marked as probed before the scan
                        // moves on.
                        SetPathFinished(BelsaTorCom.BusAddr);
                        if (BelsaTorCom.SetNextAddr() == false)
                            finder.CancelAsync();
                    }
                }
            }
            catch (UnauthorizedAccessException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.AlreadyOpenPort);
            }
            catch (IOException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.IOExcept);
            }
            catch (TimeoutException)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Outtimed);
            }
            catch (Exception ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Unspecified, ex.Message);
            }
        }

        


        /// <summary>
        /// Runs after the loop ends, whether by cancellation, exhausted addresses or a caught
        /// exception.
        /// </summary>
        private void Finder_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Logger.WriteMessage(source.Task, DeviceDict.EndScan, PortDevice.SerialPort);
            OnPortScanReady(new EventArgs<string>(PortDevice.SerialPort));
        }

        private void SetPathFinished(int index)
        {
            if (TotalPaths.TryGetValue(PortDevice.SerialPort, out BitArray value))
            {
                // BitArray.Set throws ArgumentOutOfRangeException when index is past the array
                // length. The catch in DoWork then logs it and the scan ends.
                value.Set(index, true);
                OnPathsChanged(System.EventArgs.Empty);
            }
        }
        private void SetPathsFinished()
        {
            if (TotalPaths.TryGetValue(PortDevice.SerialPort, out BitArray value))
            {
                value.SetAll(true);
                OnPathsChanged(System.EventArgs.Empty);
            }
        }
    }
}
