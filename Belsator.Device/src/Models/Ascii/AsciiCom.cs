/*
 * Owns one serial port and the bus address of the device on it, and runs every request as a locked
 * write-then-read exchange inside a Polly retry policy. Send expects one acknowledgement line,
 * while SendAndRead expects a data line followed by an acknowledgement. Timeouts and port errors
 * are retried, and the port is reopened unless Close was called with userClosed. Whatever still
 * fails is mapped to an RspState.
 */
using Belsator.Dictionaries;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections.Concurrent;
using System.IO.Ports;
using System.Text;
using Polly;
using System.Collections.Generic;
using System.Linq;
using Belsator.Interfaces;

namespace Belsator.Device.Models.Ascii
{
    public class AsciiCom  // V1
    {
        public const ComType Type = ComType.VersionAscii;

        private readonly ConcurrentQueue<int> addresses;
        private readonly SerialPort mSerialPort;
        private readonly IComSettings settings;
        private readonly ITeleLogger teleLogger;
        /// <summary>
        /// Set only by Close; while true, a port error during retries is rethrown instead of
        /// reopening the port.
        /// </summary>
        private bool userClosed;
        private readonly object closeSync = new object();

        public AsciiCom(BelsatorItem belsator, IComSettings settings)
        {
            mSerialPort = Generator.BelsatorComPort(belsator.PortName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Device, belsator.PortName, belsator.SerialNum);
            BusAddr = belsator.BusAddress;
            this.settings = settings;
        }

        public AsciiCom(string portName, IComSettings settings)
        {
            mSerialPort = Generator.BelsatorComPort(portName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Device, portName, "");

            if (settings.BusAdrEnable)
            {
                // Builds the inclusive range Min..Max. With MinAsciiAdr 1 and MaxAsciiAdr 3 the
                // queue holds 1, 2, 3, and the first dequeue below leaves 2 and 3 for SetNextAddr.
                addresses = new ConcurrentQueue<int>(Enumerable.Range(settings.MinAsciiAdr, settings.MaxAsciiAdr - settings.MinAsciiAdr + 1));

                if (addresses.TryDequeue(out int tempAddress))
                {
                    BusAddr = (byte)tempAddress;
                }
                else
                {
                    BusAddr = 0;
                }
            }
            else
            {
                BusAddr = 0;
            }

            this.settings = settings;
        }

        public AsciiCom(string portName, IComSettings settings, byte number)
        {
            mSerialPort = Generator.BelsatorComPort(portName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Device, portName, "");
            BusAddr = number;

            this.settings = settings;
        }

        public AsciiCom(string portName, IComSettings settings, IEnumerable<int> addr)
        {
            mSerialPort = Generator.BelsatorComPort(portName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Device, portName, "");

            addresses = new ConcurrentQueue<int>(addr);

            if (addresses.TryDequeue(out int tempAddress))
            {
                BusAddr = (byte)tempAddress;
            }

            this.settings = settings;
        }

        public byte BusAddr { get; private set; }

        /// <summary>
        /// The flag keeps its value until the next Close call, so after Close(true) a port error is
        /// never answered by reopening, even after Open.
        /// </summary>
        public void Close(bool userClosed = false)
        {
            lock (closeSync)
            {
                this.userClosed = userClosed;
                mSerialPort.Close();
            }
        }

        public void FastUp()
        {
            // ReadTimeout governs each ReadLine in Send and SendAndRead; running out of it raises
            // the TimeoutException that the retry policy handles.
            mSerialPort.ReadTimeout = settings.TimeOut;
        }

        public ISerialPortState GetPortState()
        {
            return new SerialPortState
            {
                IsOpen = mSerialPort.IsOpen
            };
        }

        public void Open()
        {
            mSerialPort.Open();
        }

        public void Reassign()
        {
            Generator.Dispose(mSerialPort.PortName);
        }

        public RspState Send(string sCmd)
        {
            return ExecuteWithRetry(() =>
            {
                // The lock keeps one write and its reads together when several threads share the
                // instance.
                lock (mSerialPort)
                {
                    // Discarding both buffers drops leftovers from an earlier or aborted exchange,
                    // so the next ReadLine returns the reply to this command.
                    mSerialPort.DiscardInBuffer();
                    mSerialPort.DiscardOutBuffer();
                    teleLogger.LogSend(sCmd);
                    mSerialPort.WriteLine(sCmd);
                    string rsp = mSerialPort.ReadLine();

                    if (rsp.Contains("*00"))
                    {
                        teleLogger.LogSignal(true);
                        return RspState.Ok;
                    }

                    if (rsp.Contains("*FF"))
                    {
                        teleLogger.LogSignal(false);
                        return RspState.NoDevice;
                    }

                    // Any other first line counts as a failed write; one more line is read before
                    // returning, and that read can also time out and start a retry.
                    teleLogger.LogRead($"Fail: {rsp}");
                    string rspOk = mSerialPort.ReadLine();
                    teleLogger.LogRead($"Fail: {rspOk}");

                    return RspState.WriteAbort;
                }
            });

        }

        public RspState SendAndRead(string sCmd, out string sRsp)
        {
            // A lambda cannot capture an out parameter, so the data line is kept here and copied
            // to sRsp after the retries. It holds the last line stored by any attempt, or stays
            // empty if no attempt got that far.
            string tempRsp = string.Empty;

            RspState result = ExecuteWithRetry(() =>
            {
                lock (mSerialPort)
                {
                    mSerialPort.DiscardInBuffer();
                    mSerialPort.DiscardOutBuffer();
                    teleLogger.LogSend(sCmd);
                    mSerialPort.WriteLine(sCmd);
                    string rsp = mSerialPort.ReadLine();

                    // A bare acknowledgement where data was expected is reported as NoIdea, and no
                    // data line is stored.
                    if (rsp.Contains("*00"))
                    {
                        teleLogger.LogRead("Fail ACK");
                        return RspState.NoIdea;
                    }

                    if (rsp.Contains("*FF"))
                    {
                        teleLogger.LogSignal(false);
                        return RspState.NoDevice;
                    }

                    tempRsp = rsp;
                    teleLogger.LogRead(rsp);
                    // The second line must carry the *00 acknowledgement; anything else gives
                    // WriteAbort while the data line stays stored.
                    string rspOk = mSerialPort.ReadLine();

                    if (rspOk.Contains("*00"))
                    {
                        teleLogger.LogSignal(true);
                        return RspState.Ok;
                    }

                    teleLogger.LogRead($"Fail: {rspOk}");
                    return RspState.WriteAbort;
                }
            });

            sRsp = tempRsp;

            return result;
        }

        public bool SetNextAddr()
        {
            // Only the range and list constructors create the queue, so instances built otherwise
            // always return false here.
            if (addresses is null)
            {
                return false;
            }

            // Once the queue is empty, BusAddr keeps the last address and false is returned.
            if (addresses.TryDequeue(out int tempAddress))
            {
                BusAddr = (byte)tempAddress;
                return true;
            }
            else
            {
                return false;
            }
        }

        public void SlowDown()
        {
            mSerialPort.ReadTimeout = settings.ExtendedTimeOut;
        }

        private RspState ExecuteWithRetry(Func<RspState> operation)
        {
            // Built per call from the current settings. RepeatCounter 3 with RepeatDelay 100 gives
            // up to four attempts, 100 ms apart.
            var retryPolicy = Policy
                .Handle<TimeoutException>()
                .Or<InvalidOperationException>()
                .Or<System.IO.IOException>()
                .WaitAndRetry(
                    settings.RepeatCounter,
                    _ => TimeSpan.FromMilliseconds(settings.RepeatDelay),
                    (exception, timeSpan, retryCount, context) =>
                    {
                        Logger.WriteWarning(PortErrorDict.CommunicationRetry(mSerialPort.PortName, retryCount));

                        // Timeouts are only logged and retried, while port errors also try to
                        // reopen the port first.
                        if (exception is InvalidOperationException || exception is System.IO.IOException)
                        {
                            exception.Data["PortName"] = mSerialPort.PortName;
                            exception.Data["RetryCount"] = retryCount.ToString();

                            Logger.WriteError(exception);

                            lock (closeSync)
                            {
                                if (userClosed || !TryReOpen())
                                {
                                    // Throwing from the retry callback stops retrying and reaches the
                                    // catch blocks below.
                                    throw exception;
                                }
                            }
                        }
                    });

            try
            {
                RspState result = RspState.NoIdea;
                retryPolicy.Execute(() =>
                {
                    result = operation();
                });

                return result;
            }
            catch (TimeoutException ex)
            {
                // A timeout that outlasts every retry becomes ReqTimeout.
                Logger.WriteError(RspState.ReqTimeout, ex.Message);
                return RspState.ReqTimeout;
            }
            catch (InvalidOperationException ex)
            {
                Logger.WriteError(ex);
                // An InvalidOperationException that escapes, such as one raised by a closed port,
                // is reported as UnSupportedCommand.
                return RspState.UnSupportedCommand;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                return RspState.NoIdea;
            }
        }

        private bool TryReOpen()
        {
            try
            {
                if (mSerialPort.IsOpen)
                {
                    return true;
                }

                mSerialPort.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

    }
}
