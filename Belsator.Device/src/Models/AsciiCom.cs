/*
 * Drives a device over a serial port with a line-based ASCII request and reply exchange. Callers
 * look up a Command in one of three read-only tables filled at construction and invoke the stored
 * delegate. Every reader sends a query through SendAndRead, strips the reply header with
 * GetDataString and parses the rest with a matching Get helper. Every writer formats its value and
 * hands the text to Send. Send and SendAndRead share the port under one lock and retry on timeouts
 * and on a closed port up to settings.RepeatCounter times. A queue of bus addresses lets one
 * instance step through candidate addresses with SetNextAddr.
 */
using Belsator.Dictionaries;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace Belsator.Device.Models
{
    /// <summary>
    /// Only the constructor that takes a BelsaTorItem fills AsciiWriteCommands. The three
    /// constructors that take a port name build the read tables only, so on those instances
    /// AsciiWriteCommands stays null and only reads can be dispatched.
    /// </summary>
    public class AsciiCom
    {
        /// <summary>
        /// Fixed at compile time, so it is the same for every instance and is read through the
        /// class name rather than through an instance.
        /// </summary>
        public const ComType Type = ComType.Console;
        /// <summary>
        /// Set once by each constructor and changed later only by SetNextAddr. The read and write
        /// methods take their target address as an explicit addr argument instead of reading this
        /// property.
        /// </summary>
        public byte BusAddr { get; private set; }
        /// <summary>
        /// Holds readers whose query carries only the command and the address. The values are
        /// stored as Delegate, so a caller must invoke each one with the exact signature of its
        /// private delegate type, including the out parameter.
        /// </summary>
        public ReadOnlyDictionary<Command, Delegate> EmptyAsciiReadCommands;
        /// <summary>
        /// Holds readers whose query also carries a parameter. IStatus and DintLookupTable appear
        /// here and in EmptyAsciiReadCommands with different handlers, so the table chosen decides
        /// the query format. The intLookupTable entry takes a second parameter as well.
        /// </summary>
        public ReadOnlyDictionary<Command, Delegate> SingleAsciiReadCommands;
        /// <summary>
        /// Maps each writable Command to the writer that formats its value. It is assigned only by
        /// InitWriteCommands.
        /// </summary>
        public ReadOnlyDictionary<Command, Delegate> AsciiWriteCommands;
        #region private fields

        /// <summary>
        /// Holds the bus addresses still to try. It is null unless a constructor builds it, and
        /// SetNextAddr then returns false.
        /// </summary>
        private readonly ConcurrentQueue<int> addresses;
        /// <summary>
        /// Carries every exchange, and also serves as the lock object, so Send and SendAndRead
        /// calls on the same instance never interleave on the wire.
        /// </summary>
        private readonly SerialPort mSerialPort;
        /// <summary>
        /// Supplies the retry count, the delay between retries, the two read timeouts and the
        /// address-scan limits used throughout the class.
        /// </summary>
        private readonly IComSettings settings;
        /// <summary>
        /// Identifies this instance and its port in Logger entries. Stack adds the name of the
        /// failing method.
        /// </summary>
        private readonly Source source;
        /// <summary>
        /// Records every command sent and every reply line read on this port, separately from the
        /// error log.
        /// </summary>
        private readonly ITeleLogger teleLogger;

        #endregion private fields

        /// <summary>
        /// Builds the write table. One writer can serve several commands because the Command itself
        /// is passed through to CommandToString, which makes the wire text. A Command listed twice
        /// in the initializer would make Dictionary.Add throw ArgumentException while the table is
        /// built.
        /// </summary>
        public void InitWriteCommands()
        {
            AsciiWriteCommands = new ReadOnlyDictionary<Command, Delegate>(
                new Dictionary<Command, Delegate> {
                    { Command.DintSetup0, new WriteHexBitArrayValueDel(WriteHexBitArrayValue) },
                    { Command.DtlTaArr, new WriteUShortValueWithParDel(WriteUShortValueWithPar)},
                    { Command.dtlRun, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.dtlTStatus, new WriteUShortValueDel(WriteUShortValue)},
                    { Command.Hostname, new WriteStringValueDel(WriteStringValue)},
                    { Command.L1Status, new WriteByteValueDel(WriteByteValue)},
                    { Command.ILegNr, new WriteByteValueDel(WriteByteValue)},
                    { Command.IStatus, new WriteByteValueWithParDel(WriteByteValueWithPar)},
                    { Command.intStatus0, new WriteHexBitArrayValueDel(WriteHexBitArrayValue)},
                    { Command.intLimitBuf, new WriteHexUShortCalibPointValuesWithParDel(WriteHexUShortCalibPointValuesWithPar)},
                    { Command.intLookupTable, new WriteHexUIntCalibPointValuesWithParDel(WriteHexUIntCalibPointValuesWithPar)},
                    { Command.intLimitsAct, new WriteHexShortValueWithParDel(WriteHexShortValueWithPar)},
                    { Command.InimLimitsENV, new WriteHexLimitsValueWithParDel(WriteHexLimitsValueWithPar)},
                    { Command.InimLimitsMO, new WriteHexLimitsValueWithParDel(WriteHexLimitsValueWithPar)},
                    { Command.IcndSetup0, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.ICndCorrA, new WriteHexBitArrayValueWithParDel(WriteHexBitArrayValueWithPar)},
                    { Command.ICndCorrB, new WriteHexBitArrayValueWithParDel(WriteHexBitArrayValueWithPar)},
                    { Command.IcndLimitsStatus, new WriteHexBitArrayValueDel(WriteHexBitArrayValue)},
                    { Command.IcndLimitsEnable, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.Timestamp, new WriteDateTimeValueDel(WriteDateTimeValue)},
                    { Command.dbVide, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.dbFilter, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.dbLastValue, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.LogConfig, new WriteLogConfigValueDel(WriteLogConfigValue)},
                    { Command.CCStatus, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.CCLogic, new WriteByteValueDel(WriteByteValue)},
                    { Command.CCUse, new WriteBooleanValueDel(WriteBooleanValue)},
                    { Command.DbStatus, new WriteByteValueDel(WriteByteValue) }
                });
        }

        /// <summary>
        /// Packs a BitArray of at most eight bits into one byte for the hex writers. It returns
        /// false and logs a conversion error when the array is longer, and the caller then reports
        /// Fail without sending anything.
        /// </summary>
        private bool GetByteValue(BitArray bitArray, out byte value)
        {
            try
            {
                // A single-byte target can hold only eight bits. The throw routes an oversize
                // array into the catch, which logs it and sets value to zero.
                if (bitArray.Length > 8) throw new OutOfRangeException("bitArray.Length", bitArray.Length, ErrorDict.OORExcept);
                var bytes = new byte[1];
                // CopyTo puts bit index 0 into the lowest bit of the byte. For example, the bits
                // true, false, true give 1 + 4 = 5. An empty array leaves the byte at 0.
                bitArray.CopyTo(bytes, 0);
                value = bytes[0];
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Turns calibration points into one line of hex pairs for the lookup-table write. Edge is
        /// written as five hex digits and Temp as four. An empty list gives an empty string and
        /// still returns true.
        /// </summary>
        private bool GetHexUIntCalibPointValues(List<ICalibPoint> list, out string value)
        {
            var sb = new System.Text.StringBuilder();
            // List.Sort reorders the caller's list in place, so after the write the caller sees
            // its points in CalibPointComp order.
            list.Sort(new CalibPointComp());
            try
            {
                foreach (var item in list)
                {
                    // Each pair gets a leading space. An Edge of 4660 and a Temp of 255 append "
                    // 01234 00FF".
                    sb.Append(string.Format(" {0:X5} {1:X4}", item.Edge, item.Temp));
                }
                // Removes the single leading space left by the first pair, so the text starts
                // directly with a digit.
                value = sb.ToString().TrimStart();
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Works like GetHexUIntCalibPointValues but writes Edge with four hex digits instead of
        /// five, for the limit-buffer write. Edge values above FFFF still print in full, so that
        /// field becomes wider than four digits.
        /// </summary>
        private bool GetHexUShortCalibPointValues(List<ICalibPoint> list, out string value)
        {
            var sb = new System.Text.StringBuilder();
            list.Sort(new CalibPointComp());
            try
            {
                foreach (var item in list)
                {
                    sb.Append(string.Format(" {0:X4} {1:X4}", item.Edge, item.Temp));
                }
                value = sb.ToString().TrimStart();
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Sends a write command and waits for a one-line acknowledgement. A line containing "*00"
        /// returns Ack and a line containing "*FF" returns Nack. Any other line is logged, one more
        /// line is read, and Fail is returned. Timeouts and a closed port cause the whole command
        /// to be sent again, up to settings.RepeatCounter attempts.
        /// </summary>
        private RspState Send(string sCmd)
        {
            string sRsp;
            int tries;
            var state = RspState.Undefined;
            // Holding the port lock for the whole exchange, retries and sleeps included, stops
            // another thread's command from landing between this request and its reply.
            lock (mSerialPort)
            {
                tries = 1;
                var op = ComState.Request;
                // The counter starts at 1, so RepeatCounter is the total number of attempts. With
                // a RepeatCounter of zero or less the loop never runs, nothing is sent, and
                // Undefined is returned.
                while (tries <= settings.RepeatCounter)
                {
                    try
                    {
                        switch (op)
                        {
                            case ComState.Request:
                                // Both buffers are cleared before each send so that a late reply
                                // left over from an earlier exchange, or from an attempt that
                                // timed out, is not read as the answer to this command.
                                mSerialPort.DiscardInBuffer();
                                mSerialPort.DiscardOutBuffer();
                                teleLogger.LogSend(sCmd);
                                mSerialPort.WriteLine(sCmd);
                                op = ComState.GetFirstRsp;
                                break;

                            case ComState.GetFirstRsp:
                                // ReadLine blocks until a full line arrives or the port's
                                // ReadTimeout expires. The timeout raises TimeoutException, which
                                // the handler below turns into a retry.
                                sRsp = mSerialPort.ReadLine();
                                if (sRsp.Contains("*00"))
                                {
                                    teleLogger.LogSignal(true);
                                    return RspState.Ack;
                                }
                                if (sRsp.Contains("*FF"))
                                {
                                    teleLogger.LogSignal(false);
                                    return RspState.Nack;
                                }
                                // A line that is neither an acknowledgement nor a rejection is
                                // logged as a failure. The loop then goes round once more to read
                                // one further line before giving up.
                                teleLogger.LogRead("Fail: " + sRsp);
                                op = ComState.GetSecondRsp;

                                break;

                            case ComState.GetSecondRsp:
                                // Consumes the line after an unexpected reply so it does not
                                // remain in the buffer. The attempt ends with Fail, whatever that
                                // line contains.
                                sRsp = mSerialPort.ReadLine();
                                teleLogger.LogRead("Fail: " + sRsp);
                                return RspState.Fail;

                            default:
                                tries++;
                                state = RspState.Excep;
                                break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        // With a RepeatCounter of 3, the first two timeouts each log a debug entry
                        // and sleep for RepeatDelay. The third logs both the debug entry and a
                        // no-communication warning, raises tries to 4, ends the loop and returns
                        // Timeout.
                        if (tries < settings.RepeatCounter)
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, tries.ToString());
                            Thread.Sleep(settings.RepeatDelay);
                        }
                        else
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, tries.ToString());
                            Logger.WriteWarning(source.Task, ErrorDict.NoCommunication);
                        }
                        state = RspState.Timeout;
                        // The next attempt starts again from Request, so the command is sent again
                        // and is not just read a second time. A device that did act on the first
                        // copy can therefore receive it twice.
                        op = ComState.Request;
                        tries++;
                        continue;
                    }
                    catch (InvalidOperationException)
                    {
                        // SerialPort raises InvalidOperationException when it is used while
                        // closed. The handler tries to reopen the port, and if that works it
                        // counts the attempt, waits RepeatDelay and sends again.
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ClosedPort, tries.ToString());
                        state = RspState.PortClosed;
                        if (TryReOpen())
                        {
                            tries++;
                            Thread.Sleep(settings.RepeatDelay);
                            op = ComState.Request;
                        }
                        else
                        {
                            // When the port cannot be reopened there is no point retrying, so the
                            // loop ends and PortClosed is returned.
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        // Any other exception ends the exchange at once without a retry, and the
                        // result is Excep.
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Unspecified, tries.ToString());
                        state = RspState.Excep;
                        break;
                    }
                }
                // This is reached only when the attempts run out or a handler breaks out. It
                // returns the last recorded failure, or Undefined when nothing was attempted.
                return state;
            }
        }

        /// <summary>
        /// Convert.ToByte turns true into 1 and false into 0, so the flag is sent as a digit.
        /// </summary>
        private RspState WriteBooleanValue(Command cmd, int addr, bool value)
        {
            return Send(CommandToString.SetString(cmd, addr, Convert.ToByte(value)));
        }

        /// <summary>
        /// Sends the byte through CommandToString.SetString, so the byte is formatted there and not
        /// as hex here. The result of Send, which on success is Ack, is returned unchanged.
        /// </summary>
        private RspState WriteByteValue(Command cmd, int addr, byte value)
        {
            return Send(CommandToString.SetString(cmd, addr, value));
        }

        /// <summary>
        /// Like WriteByteValue, but the extra param goes into the command text before the value.
        /// IStatus uses it to address one entry.
        /// </summary>
        private RspState WriteByteValueWithPar(Command cmd, int addr, int param, byte value)
        {
            return Send(CommandToString.SetString(cmd, addr, param, value));
        }

        private RspState WriteDateTimeValue(Command cmd, int addr, DateTime timestamp)
        {
            // Sends seven two-digit fields: the year minus 2000, the month, the weekday number
            // with Sunday as 0, the day, the hour, the minute and the second. GetDateTimeValue
            // reads the same layout and skips the weekday field.
            var p = string.Format("{0:D2} {1:D2} {2:D2} {3:D2} {4:D2} {5:D2} {6:D2}", timestamp.Year - 2000, timestamp.Month, (int)timestamp.DayOfWeek, timestamp.Day, timestamp.Hour, timestamp.Minute, timestamp.Second);
            return Send(CommandToString.SetString(cmd, addr, p));
        }

        /// <summary>
        /// Returns Fail without touching the port when the bit array cannot be packed into one
        /// byte. Otherwise the byte goes out through CommandToString.SetHexString.
        /// </summary>
        private RspState WriteHexBitArrayValue(Command cmd, int addr, BitArray bitArray)
        {
            byte value;
            if (GetByteValue(bitArray, out value))
                return Send(CommandToString.SetHexString(cmd, addr, value));
            else
                return RspState.Fail;
        }

        /// <summary>
        /// Packs the bit array exactly as WriteHexBitArrayValue does. The value then follows param
        /// in the command text, which ICndCorrA and ICndCorrB use.
        /// </summary>
        private RspState WriteHexBitArrayValueWithPar(Command cmd, int addr, int param, BitArray bitArray)
        {
            byte value;
            if (GetByteValue(bitArray, out value))
                return Send(CommandToString.SetHexString(cmd, addr, param, value));
            else
                return RspState.Fail;
        }

        /// <summary>
        /// Sends Min and then Max after the parameter. GetHexLimitsValue reads the third reply
        /// field into the first Limits argument and the second field into the second.
        /// </summary>
        private RspState WriteHexLimitsValueWithPar(Command cmd, int addr, int param, Limits<short> value)
        {
            return Send(CommandToString.SetHexString(cmd, addr, param, value.Min, value.Max));
        }

        /// <summary>
        /// Sends the short after param through SetHexString. ReadHexShortValueWithPar reads it back
        /// with Convert.ToInt16 in base 16.
        /// </summary>
        private RspState WriteHexShortValueWithPar(Command cmd, int addr, int param, short value)
        {
            return Send(CommandToString.SetHexString(cmd, addr, param, value));
        }

        /// <summary>
        /// The calibration list is formatted here and the finished string is passed to SetString,
        /// not SetHexString. A formatting failure returns Fail without sending anything.
        /// </summary>
        private RspState WriteHexUIntCalibPointValuesWithPar(Command cmd, int addr, int param, List<ICalibPoint> list)
        {
            string s;
            if (GetHexUIntCalibPointValues(list, out s))
                return Send(CommandToString.SetString(cmd, addr, param, s));
            else
                return RspState.Fail;
        }

        /// <summary>
        /// Same flow as WriteHexUIntCalibPointValuesWithPar, with four-digit Edge fields.
        /// </summary>
        private RspState WriteHexUShortCalibPointValuesWithPar(Command cmd, int addr, int param, List<ICalibPoint> list)
        {
            string s;
            if (GetHexUShortCalibPointValues(list, out s))
                return Send(CommandToString.SetString(cmd, addr, param, s));
            else
                return RspState.Fail;
        }

        /// <summary>
        /// In every mode but Constant only the mode number is sent. In Constant mode the interval
        /// is sent too, through SetHexString. GetLogConfigValue reads the mode back as decimal and
        /// the interval as hex.
        /// </summary>
        private RspState WriteLogConfigValue(Command cmd, int addr, LogConfig value)
        {
            RspState rsp;
            if (value.Modus != DeviceLogMode.Constant)
                rsp = Send(CommandToString.SetString(cmd, addr, (int)value.Modus));
            else
                rsp = Send(CommandToString.SetHexString(cmd, addr, (int)value.Modus, value.Interval));
            return rsp;
        }

        /// <summary>
        /// Passes the string to SetString unchanged.
        /// </summary>
        private RspState WriteStringValue(Command cmd, int addr, string value)
        {
            return Send(CommandToString.SetString(cmd, addr, value));
        }

        /// <summary>
        /// Passes the ushort to SetString for dtlTStatus. ReadUShortValue reads it back as decimal.
        /// </summary>
        private RspState WriteUShortValue(Command cmd, int addr, ushort value)
        {
            return Send(CommandToString.SetString(cmd, addr, value));
        }

        /// <summary>
        /// Like WriteUShortValue, but with the parameter placed before the value.
        /// </summary>
        private RspState WriteUShortValueWithPar(Command cmd, int addr, int parameter, ushort value)
        {
            return Send(CommandToString.SetString(cmd, addr, parameter, value));
        }

        /// <summary>
        /// Builds both read tables. Each entry pairs a Command with a reader whose delegate type
        /// fixes its argument list and its out type. Callers must invoke an entry with exactly that
        /// signature.
        /// </summary>
        public void InitReadCommands()
        {
            // Readers here send only the command and the address. One reader, ReadByteValue for
            // example, serves many commands because the Command is forwarded to CommandToString.
            EmptyAsciiReadCommands = new ReadOnlyDictionary<Command, Delegate>(
                new Dictionary<Command, Delegate>() {
                    { Command.IntTempAct, new ReadShortValuesDel(ReadShortValues)},
                    { Command.IntTempNew, new ReadShortValuesDel(ReadShortValues)},
                    { Command.L1Status, new ReadByteValueDel(ReadByteValue)},
                    { Command.IStatus, new ReadByteValueDel(ReadByteValue)},
                    { Command.intStatus0, new ReadHexBitArrayValueDel(ReadHexBitArrayValue)},
                    { Command.intStatus1, new ReadHexBitArrayValueDel(ReadHexBitArrayValue)},
                    { Command.DiLegNr, new ReadByteValueDel(ReadByteValue)},
                    { Command.InimTempEnv, new ReadUShortValuesDel(ReadUShortValues)},
                    { Command.dtlTHold, new ReadBooleanValueDel(ReadBooleanValue)},
                    { Command.dtlTStatus, new ReadUShortValueDel(ReadUShortValue)},
                    { Command.GetHostname, new ReadHexStringValueDel(ReadHexStringValue)},
                    { Command.GetPLCType, new ReadHexStringValueDel(ReadHexStringValue)},
                    { Command.GetPLCName, new ReadHexStringValueDel(ReadHexStringValue)},
                    { Command.GetPLCAlias, new ReadHexStringValueDel(ReadHexStringValue)},
                    { Command.GetMacTable, new ReadBitArrayValueDel(ReadBitArrayValue)},
                    { Command.PcLnk1, new ReadByteValueDel(ReadByteValue)},
                    { Command.PcLnk2, new ReadByteValueDel(ReadByteValue)},
                    { Command.DintSetup0, new ReadHexBitArrayValueDel(ReadHexBitArrayValue)},
                    { Command.DintSetup1, new ReadIntValuesDel(ReadIntValues)},
                    { Command.DintLookupTable, new ReadHexUIntValueDel(ReadHexUIntValue)},
                    { Command.dtlRun, new ReadBooleanValueDel(ReadBooleanValue)},
                    { Command.ivxFilterFlags, new ReadHexBitArrayValuesDel(ReadHexBitArrayValues)},
                    { Command.ivoStatus, new ReadHexBitArrayValueDel(ReadHexBitArrayValue)},
                    { Command.icndSetup0, new ReadBooleanValueDel(ReadBooleanValue)},
                    { Command.dbTime, new ReadDateTimeValueDel(ReadDateTimeValue)},
                    { Command.CCStatus, new ReadByteValueDel(ReadByteValue)},
                    { Command.SDCardSize, new ReadCardSizeValueDel(ReadCardSizeValue)},
                    { Command.LogConfig, new ReadLogConfigValueDel(ReadLogConfigValue)},
                    { Command.IcStatus, new ReadHexByteValueDel(ReadHexByteValue)},
                    { Command.CCMask, new ReadByteValueDel(ReadByteValue)},
                    { Command.IcSecMask, new ReadHexByteValueDel(ReadHexByteValue)},
                    { Command.GetBELSATORStatus, new ReadByteValueDel(ReadByteValue) }
                });
            
            // Readers here also send a parameter. intLookupTable sends two, and the second one
            // also sets the X offset of the returned points.
            SingleAsciiReadCommands = new ReadOnlyDictionary<Command, Delegate>(
                new Dictionary<Command, Delegate>() {
                    { Command.IntTempAct1, new ReadNewShortValueWithParDel(ReadNewShortValueWithPar)},
                    { Command.IntTempNew1, new ReadNewShortValueWithParDel(ReadNewShortValueWithPar) },
                    { Command.IStatus, new ReadByteValueWithParDel(ReadByteValueWithPar)},
                    { Command.intLookupTable, new ReadHexPointValuesWithParamsDel(ReadHexPointValuesWithParams)},
                    { Command.DintLookupTable, new ReadNewHexUIntValueWithParDel(ReadNewHexUIntValueWithPar)},
                    { Command.intLimitBuf, new ReadHexCalibPointValuesWithParDel(ReadHexCalibPointValuesWithPar)},
                    { Command.intLimitsAct, new ReadHexShortValueWithParDel(ReadHexShortValueWithPar)},
                    { Command.InimLimitsENV, new ReadHexLimitsValueWithParDel(ReadHexLimitsValueWithPar)},
                    { Command.InimLimitsMO, new ReadHexLimitsValueWithParDel(ReadHexLimitsValueWithPar)},
                    { Command.ICndCorrA, new ReadHexBitArrayValueWithParDel(ReadHexBitArrayValueWithPar)}
                });
        }

        /// <summary>
        /// Reads a decimal number up to 65535 and turns it into a 16-bit BitArray. BitConverter
        /// gives the bytes in the machine's byte order, so on a little-endian machine "258" becomes
        /// bytes 02 01 and sets bits 1 and 9.
        /// </summary>
        private bool GetBitArrayValue(string sData, out BitArray value)
        {
            try
            {
                value = new BitArray(BitConverter.GetBytes(Convert.ToUInt16(sData)));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Only the exact text "1" gives true. "0", "01", " 1" and an empty string all give false
        /// while still reporting success.
        /// </summary>
        private bool GetBooleanValue(string sData, out bool value)
        {
            try
            {
                value = sData == "1" ? true : false;
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = false;
                return false;
            }
        }

        /// <summary>
        /// Parses a decimal byte. Text above 255, such as "256", or any non-digit text makes
        /// Convert throw, so the method logs the error and returns false with value 0.
        /// </summary>
        private bool GetByteValue(string sData, out byte value)
        {
            try
            {
                value = Convert.ToByte(sData);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Expects exactly two space-separated tokens and returns the second as a decimal byte. The
        /// reply "3 17" gives 17. A wrong token count is logged with its own message before
        /// returning false.
        /// </summary>
        private bool GetByteValueWithPar(string sData, out byte value)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                value = Convert.ToByte(chars[1]);
                return true;
            }
            catch (OutOfRangeException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.ParamName);
                value = 0;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Needs exactly two decimal tokens. The second token becomes the first CardSize argument
        /// and the first token becomes the second.
        /// </summary>
        private bool GetCardSizeValue(string sData, out CardSize value)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                value = new CardSize(Convert.ToUInt64(chars[1]), Convert.ToUInt64(chars[0]));
                return true;
            }
            catch (OutOfRangeException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.ParamName);
                value = null;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Strips the reply header. Everything up to and including the '#' and the three characters
        /// after it is removed. For example, a line "#abc12" leaves "12". A line without '#' is
        /// returned whole as data. A '#' closer than three characters to the end gives an empty
        /// string.
        /// </summary>
        private string GetDataString(string sRsp)
        {
            var i = sRsp.IndexOf('#');
            if (i == -1)
                return sRsp;
            if (sRsp.Length < i + 4)
                return string.Empty;
            return sRsp.Remove(0, i + 4);
        }

        /// <summary>
        /// Needs the seven fields that WriteDateTimeValue produces. The year field is added to 2000
        /// and the weekday field is skipped. Field values that do not form a valid date, such as
        /// month 13, make the DateTime constructor throw, which is logged and returns
        /// DateTime.MinValue.
        /// </summary>
        private bool GetDateTimeValue(string sData, out DateTime value)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 7)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                value = new DateTime(2000 + Convert.ToInt32(chars[0]), Convert.ToInt32(chars[1]), Convert.ToInt32(chars[3]), Convert.ToInt32(chars[4]), Convert.ToInt32(chars[5]), Convert.ToInt32(chars[6]));
                return true;
            }
            catch (OutOfRangeException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.ParamName);
                value = DateTime.MinValue;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = DateTime.MinValue;
                return false;
            }
        }

        /// <summary>
        /// Parses one hex byte into an eight-bit BitArray with bit 0 as the lowest bit. "A5" sets
        /// bits 0, 2, 5 and 7. A value above FF fails.
        /// </summary>
        private bool GetHexBitArrayValue(string sData, out BitArray value)
        {
            try
            {
                value = new BitArray(new byte[] { Convert.ToByte(sData, 16) });
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Needs exactly two hex bytes and returns them as two eight-bit arrays in reply order.
        /// This is used for the two filter-flag bytes.
        /// </summary>
        private bool GetHexBitArrayValues(string sData, out Tuple<BitArray, BitArray> values)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                values = new Tuple<BitArray, BitArray>(new BitArray(new byte[] { Convert.ToByte(chars[0], 16) }), new BitArray(new byte[] { Convert.ToByte(chars[1], 16) }));
                return true;
            }
            catch (OutOfRangeException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.ParamName);
                values = null;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Needs two tokens and ignores the first one, which is taken to echo the parameter. The
        /// second is parsed as one hex byte, so "2 0F" sets bits 0 to 3.
        /// </summary>
        private bool GetHexBitArrayValueWithPar(string sData, out BitArray value)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                value = new BitArray(new byte[] { Convert.ToByte(chars[1], 16) });
                return true;
            }
            catch (OutOfRangeException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.ParamName);
                value = null;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Parses a single hex byte. Unlike GetByteValue, "FF" here gives 255.
        /// </summary>
        private bool GetHexByteValue(string sData, out byte value)
        {
            try
            {
                value = Convert.ToByte(sData, 16);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Reads hex tokens in pairs, with Edge as uint and Temp as short. "01234 00FF" gives one
        /// point with Edge 4660 and Temp 255. An odd number of tokens makes the last pair's index
        /// run past the array, so the whole read fails.
        /// </summary>
        private bool GetHexCalibPointValues(string sData, out List<ICalibPoint> values)
        {
            try
            {
                var hexValues = sData.Split(new char[] { ' ' });
                values = new List<ICalibPoint>();
                // Stepping by two keeps each Edge token next to its Temp token. Convert.ToInt16 in
                // base 16 turns "FFFF" into -1.
                for (var i = 0; i < hexValues.Length; i += 2)
                {
                    values.Add(new CalibPoint(Convert.ToUInt32(hexValues[i], 16), Convert.ToInt16(hexValues[i + 1], 16)));
                }
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Needs three tokens and ignores the first. The third is passed as the first Limits
        /// argument and the second as the second, both as signed 16-bit hex.
        /// </summary>
        private bool GetHexLimitsValue(string sData, out Limits<short> value)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 3)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                value = new Limits<short>(
                    Convert.ToInt16(chars[2], 16),
                    Convert.ToInt16(chars[1], 16));
                return true;
            }
            catch (OutOfRangeException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message, ex.ParamName);
                value = null;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Base-16 Convert.ToInt16 reads the text as a 16-bit two's-complement pattern, so "FFFF"
        /// gives -1 and "8000" gives -32768.
        /// </summary>
        private bool GetHexShortValue(string sData, out short value)
        {
            try
            {
                value = Convert.ToInt16(sData, 16);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Splits one unbroken hex string into fixed-width chunks and turns each into a Point. X is
        /// position plus the chunk index and Y is the chunk value. With "00A1FF" and position 10
        /// the result is (10,10) and (11,511).
        /// </summary>
        private bool GetHexPointValues(string sData, int position, out List<Point> values)
        {
            int x;
            string tmp;

            int i = 0;
            // The chunk width is three digits by default. The list starts with room for 56 points,
            // which is exactly 168 characters at three digits each.
            var digit = 3;
            try
            {
                values = new List<Point>(56);
                // Data longer than 168 characters is split into four-digit chunks instead. At
                // exactly 168 characters the width stays three.
                if (sData.Length > 168) digit = 4;
                int y = 0;
                while (y < sData.Length)
                {
                    // When fewer than digit characters remain, Substring throws. So a length that
                    // is not a multiple of the chunk width fails the whole read, and no partial
                    // list is returned.
                    tmp = sData.Substring(y, digit);
                    // A chunk that does not parse also makes the whole read fail.
                    try {
                        x = Convert.ToInt32(tmp, 16);
                        values.Add(new Point(position + i, x));
                        i++;
                    } catch { throw; }
                    y += digit;
                }
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Each space-separated token is a character code in hex, so "41 42" gives "AB". A code
        /// above FFFF does not fit in a char and makes the read fail with an empty string.
        /// </summary>
        private bool GetHexStringValue(string sData, out string value)
        {
            value = string.Empty;
            try
            {
                var hexValues = sData.Split(new char[] { ' ' });
                foreach (string hex in hexValues)
                {
                    var asChar = Convert.ToChar(Convert.ToUInt32(hex, 16));
                    value = value + asChar.ToString();
                }
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// Parses the whole data string as a 32-bit unsigned hex number, for example "1A2B" gives
        /// 6699.
        /// </summary>
        private bool GetHexUIntValue(string sData, out uint value)
        {
            try
            {
                value = Convert.ToUInt32(sData, 16);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Tokens that do not parse as decimal int become null, so each value stays at its original
        /// index. "5 x 7" gives 5, null, 7. Doubled spaces produce empty tokens, and these become
        /// nulls too.
        /// </summary>
        private bool GetIntValues(string sData, out List<int?> values)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                values = new List<int?>(chars.Length);
                for (int i = 0; i < chars.Length; i++)
                {
                    int element;
                    if (Int32.TryParse(chars[i], out element))
                        values.Add(element);
                    else
                        values.Add(null);
                }
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Needs two tokens: the mode as decimal and the interval as hex, matching what
        /// WriteLogConfigValue sends in Constant mode.
        /// </summary>
        private bool GetLogConfigValue(string sData, out LogConfig value)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                value = new LogConfig(Convert.ToUInt16(chars[0]), Convert.ToUInt16(chars[1], 16));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Needs two tokens: a flag that is true only for "1", and a hex uint value. "1 FF" gives
        /// 255 with the flag set.
        /// </summary>
        private bool GetNewHexUIntValue(string sData, out NewUIntValue newValue)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                newValue = new NewUIntValue(Convert.ToUInt32(chars[1], 16), chars[0] == "1" ? true : false);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                newValue = null;
                return false;
            }
        }

        /// <summary>
        /// Same layout as GetNewHexUIntValue, but the value is a decimal short, so "0 -12" gives
        /// -12 with the flag clear.
        /// </summary>
        private bool GetNewShortValue(string sData, out NewShortValue newValue)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                if (chars.Length != 2)
                    throw new OutOfRangeException("chars.Length", chars.Length, ErrorDict.OORExcept);
                newValue = new NewShortValue(Convert.ToInt16(chars[1]), chars[0] == "1" ? true : false);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                newValue = null;
                return false;
            }
        }

        /// <summary>
        /// Works like GetIntValues with short: tokens that are not numbers, or are outside the
        /// short range, become null and keep their position.
        /// </summary>
        private bool GetShortValues(string sData, out List<short?> values)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                values = new List<short?>(chars.Length);
                for (int i = 0; i < chars.Length; i++)
                {
                    short element;
                    if (Int16.TryParse(chars[i], out element))
                        values.Add(element);
                    else
                        values.Add(null);
                }
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Parses a decimal ushort from 0 to 65535. Negative or larger values fail and give 0.
        /// </summary>
        private bool GetUShortValue(string sData, out ushort value)
        {
            try
            {
                value = Convert.ToUInt16(sData);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Unlike the int and short list parsers, one bad token here fails the whole list and
        /// returns null rather than a list with gaps.
        /// </summary>
        private bool GetUShortValues(string sData, out List<ushort> values)
        {
            try
            {
                var chars = sData.Split(new char[] { ' ' });
                values = new List<ushort>(chars.Length);
                for (int i = 0; i < chars.Length; i++)
                {
                    ushort element;
                    if (UInt16.TryParse(chars[i], out element))
                        values.Add(element);
                    else
                        throw new FormatException();
                }
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Every reader follows the same steps. It queries through SendAndRead. On Ack it strips
        /// the header and parses the data, returning Completed or Fail. Any other state is passed
        /// back with a default value. So a successful read reports Completed, while a successful
        /// write reports Ack.
        /// </summary>
        private RspState ReadBitArrayValue(Command cmd, int addr, out BitArray value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetBitArrayValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// A reply other than exactly "1" still gives Completed with false, because GetBooleanValue
        /// accepts any text.
        /// </summary>
        private RspState ReadBooleanValue(Command cmd, int addr, out bool value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetBooleanValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = false;
                return state;
            }
        }

        /// <summary>
        /// Serves most status and link commands in the no-parameter table. The data part must be a
        /// plain decimal byte.
        /// </summary>
        private RspState ReadByteValue(Command cmd, int addr, out byte value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetByteValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = 0;
                return state;
            }
        }

        /// <summary>
        /// Sends the parameter in the query and expects the reply data to repeat it before the
        /// value.
        /// </summary>
        private RspState ReadByteValueWithPar(Command cmd, int addr, int param, out byte value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetByteValueWithPar(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = 0;
                return state;
            }
        }

        /// <summary>
        /// Returns Fail when the reply does not have exactly two decimal fields.
        /// </summary>
        private RspState ReadCardSizeValue(Command cmd, int addr, out CardSize value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetCardSizeValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// On any failure value is DateTime.MinValue, so callers must check the returned state
        /// rather than the date.
        /// </summary>
        private RspState ReadDateTimeValue(Command cmd, int addr, out DateTime value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetDateTimeValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = DateTime.MinValue;
                return state;
            }
        }

        /// <summary>
        /// Decodes one hex byte into bits for the setup and status commands.
        /// </summary>
        private RspState ReadHexBitArrayValue(Command cmd, int addr, out BitArray value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexBitArrayValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Returns both bytes together, or null when the reply does not have exactly two hex
        /// fields.
        /// </summary>
        private RspState ReadHexBitArrayValues(Command cmd, int addr, out Tuple<BitArray, BitArray> values)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexBitArrayValues(s1, out values))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                values = null;
                return state;
            }
        }

        /// <summary>
        /// Used for ICndCorrA. The parameter is sent in the query and is skipped in the reply.
        /// </summary>
        private RspState ReadHexBitArrayValueWithPar(Command cmd, int addr, int param, out BitArray value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexBitArrayValueWithPar(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Hex counterpart of ReadByteValue, used for IcStatus and IcSecMask.
        /// </summary>
        private RspState ReadHexByteValue(Command cmd, int addr, out byte value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexByteValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = 0;
                return state;
            }
        }

        /// <summary>
        /// Returns the calibration points in reply order. Only the writers sort a list.
        /// </summary>
        private RspState ReadHexCalibPointValuesWithPar(Command cmd, int addr, int param, out List<ICalibPoint> value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexCalibPointValues(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Returns null limits on every failure path.
        /// </summary>
        private RspState ReadHexLimitsValueWithPar(Command cmd, int addr, int param, out Limits<short> value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexLimitsValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// param2 is sent in the query and also becomes the starting X value of the returned
        /// points, so a block read from offset 56 is numbered from 56.
        /// </summary>
        private RspState ReadHexPointValuesWithParams(Command cmd, int addr, int param, int param2, out List<Point> value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param, param2), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexPointValues(s1, param2, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Returns the signed value decoded from hex, with 0 on failure.
        /// </summary>
        private RspState ReadHexShortValueWithPar(Command cmd, int addr, int param, out short value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexShortValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = 0;
                return state;
            }
        }

        /// <summary>
        /// Used for the name and type queries, which reply with hex character codes.
        /// </summary>
        private RspState ReadHexStringValue(Command cmd, int addr, out string value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexStringValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = string.Empty;
                return state;
            }
        }

        /// <summary>
        /// Reads DintLookupTable without a parameter. The single-parameter table uses
        /// ReadNewHexUIntValueWithPar instead.
        /// </summary>
        private RspState ReadHexUIntValue(Command cmd, int addr, out uint value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetHexUIntValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = 0;
                return state;
            }
        }

        /// <summary>
        /// The list can contain nulls for fields that did not parse, yet the read still reports
        /// Completed.
        /// </summary>
        private RspState ReadIntValues(Command cmd, int addr, out List<int?> values)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetIntValues(s1, out values))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                values = null;
                return state;
            }
        }

        /// <summary>
        /// Returns null when the reply does not have exactly a decimal mode and a hex interval.
        /// </summary>
        private RspState ReadLogConfigValue(Command cmd, int addr, out LogConfig value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetLogConfigValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Expects a flag and a hex value after the header and returns them as one NewUIntValue.
        /// </summary>
        private RspState ReadNewHexUIntValueWithPar(Command cmd, int addr, int param, out NewUIntValue value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetNewHexUIntValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Like ReadNewHexUIntValueWithPar, but with a decimal short value.
        /// </summary>
        private RspState ReadNewShortValueWithPar(Command cmd, int addr, int param, out NewShortValue value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr, param), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetNewShortValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = null;
                return state;
            }
        }

        /// <summary>
        /// Same behavior as ReadIntValues, for short values.
        /// </summary>
        private RspState ReadShortValues(Command cmd, int addr, out List<short?> values)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetShortValues(s1, out values))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                values = null;
                return state;
            }
        }

        /// <summary>
        /// The value must be plain decimal text in the range 0 to 65535.
        /// </summary>
        private RspState ReadUShortValue(Command cmd, int addr, out ushort value)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetUShortValue(s1, out value))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                value = 0;
                return state;
            }
        }

        /// <summary>
        /// Any bad field turns the whole read into Fail.
        /// </summary>
        private RspState ReadUShortValues(Command cmd, int addr, out List<ushort> values)
        {
            RspState state;
            string s1, s2;
            state = SendAndRead(CommandToString.GetString(cmd, addr), out s2);
            if (state == RspState.Ack)
            {
                s1 = GetDataString(s2);
                if (GetUShortValues(s1, out values))
                    return RspState.Completed;
                else
                    return RspState.Fail;
            }
            else
            {
                values = null;
                return state;
            }
        }

        /// <summary>
        /// Sends a query and expects two lines: a data line, then an acknowledgement containing
        /// "*00". It returns Ack with the data line in sRsp. Retries, delays and port reopening
        /// work exactly as in Send.
        /// </summary>
        private RspState SendAndRead(string sCmd, out string sRsp)
        {
            string s;
            int tries;
            var state = RspState.Undefined;

            // sRsp is cleared before the loop so it is never unassigned. After a timeout it can
            // still hold a data line from an earlier attempt, but readers use it only on Ack.
            sRsp = string.Empty;
            lock (mSerialPort)
            {
                tries = 1;
                var op = ComState.Request;
                while (tries <= settings.RepeatCounter)
                {
                    try
                    {
                        switch (op)
                        {
                            case ComState.Request:
                                mSerialPort.DiscardInBuffer();
                                mSerialPort.DiscardOutBuffer();
                                // Here the command is logged after it is written, while Send logs
                                // it before writing.
                                mSerialPort.WriteLine(sCmd);
                                teleLogger.LogSend(sCmd);
                                op = ComState.GetFirstRsp;
                                break;

                            case ComState.GetFirstRsp:
                                s = mSerialPort.ReadLine();
                                // An acknowledgement arriving where data was expected means no
                                // data came back, so it is logged and returns Excep instead of
                                // Ack.
                                if (s.Contains("*00"))
                                {
                                    teleLogger.LogRead("Fail ACK");
                                    return RspState.Excep;
                                }
                                // A rejection on the first line ends the exchange at once with
                                // Nack. The caller then receives Nack back as the read result.
                                if (s.Contains("*FF"))
                                {
                                    teleLogger.LogSignal(false);
                                    return RspState.Nack;
                                }
                                teleLogger.LogRead(s);
                                // The raw line, header included, is kept for the caller.
                                // GetDataString strips the header later.
                                sRsp = s;
                                op = ComState.GetSecondRsp;
                                break;

                            case ComState.GetSecondRsp:
                                s = mSerialPort.ReadLine();
                                // Only a line containing "*00" confirms the data. Anything else
                                // returns Fail, and sRsp still holds the data line.
                                if (s.Contains("*00"))
                                {
                                    teleLogger.LogSignal(true);
                                    return RspState.Ack;
                                }
                                teleLogger.LogRead("Fail: " + s);
                                return RspState.Fail;

                            default:
                                tries++;
                                state = RspState.Excep;
                                break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        // Same timeout handling as Send. The whole query is sent again on the next
                        // attempt.
                        if (tries < settings.RepeatCounter)
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, tries.ToString());
                            Thread.Sleep(settings.RepeatDelay);
                        }
                        else
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, tries.ToString());
                            Logger.WriteWarning(source.Task, ErrorDict.NoCommunication);
                        }
                        state = RspState.Timeout;
                        op = ComState.Request;
                        tries++;
                        continue;
                    }
                    catch (InvalidOperationException)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ClosedPort, tries.ToString());
                        state = RspState.PortClosed;
                        if (TryReOpen())
                        {
                            tries++;
                            Thread.Sleep(settings.RepeatDelay);
                            op = ComState.Request;
                            // Unlike Send, this goes straight back to the loop test. The result is
                            // the same, because the try is the last statement in the loop.
                            continue;
                        }
                        else
                            break;
                    }
                    catch (Exception)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.Unspecified, tries.ToString());
                        state = RspState.Excep;
                        break;
                    }
                }
                return state;
            }
        }

        /// <summary>
        /// Each delegate type mirrors one reader's exact signature. Func and Action cannot declare
        /// out parameters, so the tables need their own delegate types.
        /// </summary>
        private delegate RspState ReadBitArrayValueDel(Command cmd, int addr, out BitArray value);

        private delegate RspState ReadBooleanValueDel(Command cmd, int addr, out bool value);

        private delegate RspState ReadByteValueDel(Command cmd, int addr, out byte value);

        private delegate RspState ReadByteValueWithParDel(Command cmd, int addr, int param, out byte value);

        private delegate RspState ReadCardSizeValueDel(Command cmd, int addr, out CardSize value);

        private delegate RspState ReadDateTimeValueDel(Command cmd, int addr, out DateTime value);

        private delegate RspState ReadHexBitArrayValueDel(Command cmd, int addr, out BitArray value);

        private delegate RspState ReadHexBitArrayValueWithParDel(Command cmd, int addr, int param, out BitArray value);

        private delegate RspState ReadHexBitArrayValuesDel(Command cmd, int addr, out Tuple<BitArray, BitArray> value);

        private delegate RspState ReadHexByteValueDel(Command cmd, int addr, out byte value);

        private delegate RspState ReadHexCalibPointValuesWithParDel(Command cmd, int addr, int param, out List<ICalibPoint> value);

        private delegate RspState ReadHexLimitsValueWithParDel(Command cmd, int addr, int param, out Limits<short> value);

        private delegate RspState ReadHexPointValuesWithParamsDel(Command cmd, int addr, int param, int param2, out List<Point> value);

        private delegate RspState ReadHexShortValueWithParDel(Command cmd, int addr, int param, out short value);

        private delegate RspState ReadHexStringValueDel(Command cmd, int addr, out string value);

        private delegate RspState ReadHexUIntValueDel(Command cmd, int addr, out uint value);

        private delegate RspState ReadIntValuesDel(Command cmd, int addr, out List<int?> values);

        private delegate RspState ReadLogConfigValueDel(Command cmd, int addr, out LogConfig value);

        private delegate RspState ReadNewHexUIntValueWithParDel(Command cmd, int addr, int param, out NewUIntValue value);

        private delegate RspState ReadNewShortValueWithParDel(Command cmd, int addr, int param, out NewShortValue value);

        private delegate RspState ReadShortValuesDel(Command cmd, int addr, out List<short?> values);

        private delegate RspState ReadUShortValueDel(Command cmd, int addr, out ushort value);

        private delegate RspState ReadUShortValuesDel(Command cmd, int addr, out List<ushort> values);

        /// <summary>
        /// The writer delegate types take the value as an ordinary parameter and return the
        /// RspState from Send, or Fail when formatting fails first.
        /// </summary>
        private delegate RspState WriteBooleanValueDel(Command cmd, int addr, bool value);

        private delegate RspState WriteByteValueDel(Command cmd, int addr, byte value);

        private delegate RspState WriteByteValueWithParDel(Command cmd, int addr, int param, byte value);

        private delegate RspState WriteDateTimeValueDel(Command cmd, int addr, DateTime value);

        private delegate RspState WriteHexBitArrayValueDel(Command cmd, int addr, BitArray value);

        private delegate RspState WriteHexBitArrayValueWithParDel(Command cmd, int addr, int param, BitArray value);

        private delegate RspState WriteHexLimitsValueWithParDel(Command cmd, int addr, int param, Limits<short> value);

        private delegate RspState WriteHexShortValueWithParDel(Command cmd, int addr, int param, short value);

        private delegate RspState WriteHexUIntCalibPointValuesWithParDel(Command cmd, int addr, int param, List<ICalibPoint> value);

        private delegate RspState WriteHexUShortCalibPointValuesWithParDel(Command cmd, int addr, int param, List<ICalibPoint> value);

        private delegate RspState WriteLogConfigValueDel(Command cmd, int addr, LogConfig value);

        private delegate RspState WriteStringValueDel(Command cmd, int addr, string value);

        private delegate RspState WriteUShortValueDel(Command cmd, int addr, ushort value);

        private delegate RspState WriteUShortValueWithParDel(Command cmd, int addr, int param, ushort value);

        #region public methods

        /// <summary>
        /// Builds an instance for a known device. It takes the port, address and log identity from
        /// the item and is the only constructor that fills both the read and the write tables.
        /// </summary>
        public AsciiCom(BelsaTorItem belsator, IComSettings settings)
        {
            source = new Source("AsciiCom", belsator.PortName);
            // The port comes from Generator by name, so several instances on the same port name
            // can get the same port object from Generator.
            mSerialPort = Generator.BelsatorComPort(belsator.PortName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Ascii, belsator.PortName, belsator.SerialNum);
            BusAddr = belsator.Address;
            this.settings = settings;
            InitReadCommands();
            InitWriteCommands();
        }

        /// <summary>
        /// Returns true at once when the port is already open. An exception from Open is swallowed
        /// and reported as false, which makes the caller stop retrying.
        /// </summary>
        private bool TryReOpen()
        {
            try
            {
                if (mSerialPort.IsOpen) return true;
                mSerialPort.Open();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Builds an instance for scanning a port for devices. It has no write table and starts at
        /// address 0.
        /// </summary>
        public AsciiCom(string portName, IComSettings settings)
        {
            source = new Source("AsciiComFinder", portName);
            mSerialPort = Generator.BelsatorComPort(portName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Ascii, portName, "uninitialized");
            if (settings.BusAdrEnable)
                addresses = new ConcurrentQueue<int>(Enumerable.Range(1, settings.MaxAsciiAdr));
            BusAddr = 0;
            this.settings = settings;
            InitReadCommands();
        }

        /// <summary>
        /// Builds a scanning instance fixed to one given address, with no address queue.
        /// </summary>
        public AsciiCom(string portName, IComSettings settings, byte number)
        {
            source = new Source("AsciiComFinder", portName);
            mSerialPort = Generator.BelsatorComPort(portName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Ascii, portName, "uninitialized");
            BusAddr = number;
            this.settings = settings;
            InitReadCommands();
        }

        /// <summary>
        /// Builds a scanning instance over a given list of addresses.
        /// </summary>
        public AsciiCom(string portName, IComSettings settings, IEnumerable<int> addr)
        {
            source = new Source("AsciiComFinder", portName);
            mSerialPort = Generator.BelsatorComPort(portName, settings);
            teleLogger = Logger.GetTeleLogger(TeleType.Ascii, portName, "uninitialized");
            addresses = new ConcurrentQueue<int>(addr);
            int value;
            // The first address is taken from the queue here, so SetNextAddr later returns the
            // second one. An empty list leaves BusAddr at 0.
            if (addresses.TryDequeue(out value))
                BusAddr = (byte)value;
            this.settings = settings;
            InitReadCommands();
        }

        /// <summary>
        /// Closes the port but keeps it, so Open or a retry through TryReOpen can use it again.
        /// </summary>
        public void Close()
        {
            mSerialPort.Close();
        }

        /// <summary>
        /// Passes only the port's name to Generator.Dispose. The port object itself is not closed
        /// here.
        /// </summary>
        public void Dispose()
        {
            Generator.Dispose(mSerialPort.PortName);
        }

        /// <summary>
        /// Sets the port to the normal read timeout. This limits how long each ReadLine waits
        /// before the retry logic in Send and SendAndRead takes over.
        /// </summary>
        public void FastUp()
        {
            mSerialPort.ReadTimeout = settings.TimeOut;
        }

        /// <summary>
        /// Returns a new snapshot of whether the port is open at the moment of the call. It does
        /// not follow later changes.
        /// </summary>
        public ISerialPortState GetPortState()
        {
            return new SerialPortState()
            {
                IsOpen = mSerialPort.IsOpen
            };
        }

        /// <summary>
        /// Opens the port directly. Any exception from SerialPort reaches the caller, unlike in
        /// TryReOpen.
        /// </summary>
        public void Open()
        {
            mSerialPort.Open();
        }

        /// <summary>
        /// get next address by queue
        /// </summary>
        /// <returns>'true' if new address is received otherwise 'false'</returns>
        public bool SetNextAddr()
        {
            // Instances built without a queue have nothing to step through and keep their current
            // BusAddr.
            if (addresses == null) return false;

            int value;
            // TryDequeue removes the address, so each one is handed out once. When the queue runs
            // empty, false is returned and BusAddr keeps the last address given.
            if (addresses.TryDequeue(out value))
            {
                BusAddr = (byte)value;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Sets the port to the longer read timeout, so each ReadLine waits longer before a timeout
        /// retry. FastUp switches back to the normal timeout.
        /// </summary>
        public void SlowDown()
        {
            mSerialPort.ReadTimeout = settings.ExtendedTimeOut;
        }

        #endregion public methods
    }
}
