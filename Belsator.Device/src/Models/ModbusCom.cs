/*
 * Drives a Modbus RTU conversation with devices on one serial port. The constructors choose the
 * mode: the device constructor fills the read and write dictionaries, while the discovery
 * constructors fill only the identification map and a two-entry input map, and may hold a queue of
 * bus addresses that SetNextAddr walks through. A caller takes a delegate from a dictionary and
 * invokes it. Read wrappers build the request with RegisterToString, exchange it through
 * SendAndRead, split the reply with GetRegisterData, GetObjectData or GetCoilData, and decode it
 * with a Get helper. Writes go through Send when the device echoes the request, or through
 * SendMulti when it sends a fixed 8-byte reply. All three transfer methods lock the port and share
 * the RepeatCounter and RepeatDelay retry settings.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Belsator.Device.Utilities;
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;

namespace Belsator.Device.Models
{
    /// <summary>
    /// Modbus RTU client for one serial port. Callers look a register or coil up in one of the
    /// public dictionaries and invoke the delegate stored there. Each delegate has its own
    /// parameter list, so a caller must cast to the matching delegate type or use DynamicInvoke
    /// with exactly those arguments.
    /// </summary>
    public class ModbusCom
    {
        /// <summary>
        /// The delegate types below are only used to wrap methods for the dictionaries. The type
        /// chosen for a key fixes the argument list and the out type that a caller must supply at
        /// that key.
        /// </summary>
        private delegate RspState ReadBitArrayValueDel(DiscreteOutputCoil coil, byte addr, int offset, int length, out BitArray value);

        private delegate RspState ReadCalibPointEdgeValuesDel(AnalogOutputRegister register, byte addr, int offset, int length, out List<uint> value);

        private delegate RspState ReadCalibPointTempValuesDel(AnalogOutputRegister register, byte addr, int offset, int length, out List<short> value);

        private delegate RspState ReadDateTimeValueDel(AnalogOutputRegister register, byte addr, int offset, int length, out DateTime value);

        private delegate RspState ReadInputBooleanValueDel(DiscreteInputCoil coil, byte addr, int offset, int length, out bool value);

        private delegate RspState ReadInputByteValueDel(AnalogInputRegister register, byte addr, int offset, int length, out byte value);

        private delegate RspState ReadLogConfigValueDel(AnalogOutputRegister register, byte addr, int offset, int length, out LogConfig value);

        private delegate RspState ReadNewShortValueDel(AnalogInputRegister register, byte addr, int offset, int length, out NewShortValue value);

        private delegate RspState ReadOutputBooleanValueDel(DiscreteOutputCoil coil, byte addr, int offset, int length, out bool value);

        private delegate RspState ReadOutputByteValueDel(AnalogOutputRegister register, byte addr, int offset, int length, out byte value);

        private delegate RspState ReadShortValueDel(AnalogOutputRegister register, byte addr, int offset, int length, out short value);

        private delegate RspState ReadShortValuesDel(AnalogInputRegister register, byte addr, int offset, int length, out List<short?> values);

        /// <summary>
        /// This shape takes an ObjectIdentification where the others take a register enum. The
        /// ProductName entry in ModbusDeviceRegister is built from it, so a caller invoking that
        /// entry passes an ObjectIdentification and gets a single string, not a list.
        /// </summary>
        private delegate RspState ReadStringValueDel(ObjectIdentification objectID, byte addr, out string value);

        /// <summary>
        /// Used by the VendorName, ProductCode and Revision entries. The out list holds one string
        /// for each object in the reply.
        /// </summary>
        private delegate RspState ReadStringValuesDel(DeviceIdentification register, byte addr, out List<string> values);

        private delegate RspState ReadUIntValueDel(AnalogInputRegister register, byte addr, int offset, int length, out uint value);

        private delegate RspState ReadUShortValueDel(AnalogOutputRegister register, byte addr, int offset, int length, out ushort value);

        private delegate RspState ReadUShortValuesDel(AnalogOutputRegister register, byte addr, int offset, int length, out List<ushort> values);

        private delegate RspState WriteBitArrayValueDel(DiscreteOutputCoil coil, byte addr, int offset, BitArray value);

        private delegate RspState WriteBooleanValueDel(DiscreteOutputCoil coil, byte addr, int offset, bool value);

        private delegate RspState WriteDateTimeValueDel(AnalogOutputRegister register, byte addr, int offset, DateTime value);

        /// <summary>
        /// Same signature as WriteUShortValueDel but a distinct type, so a cast to
        /// WriteUShortValueDel on the LogIntervalValue entry fails even though both wrap
        /// WriteUShortValue.
        /// </summary>
        private delegate RspState WriteLogIntervalValueDel(AnalogOutputRegister register, byte addr, int offset, ushort value);

        private delegate RspState WriteLogModeValueDel(AnalogOutputRegister register, byte addr, int offset, DeviceLogMode value);

        private delegate RspState WriteOutputByteValueDel(AnalogOutputRegister register, byte addr, int offset, byte value);

        private delegate RspState WriteShortValueDel(AnalogOutputRegister register, byte addr, int offset, short value);

        private delegate RspState WriteShortValuesDel(AnalogOutputRegister register, byte addr, int offset, List<short> values);

        private delegate RspState WriteUIntValuesDel(AnalogOutputRegister register, byte addr, int offset, List<uint> values);

        private delegate RspState WriteUShortValueDel(AnalogOutputRegister register, byte addr, int offset, ushort value);

        /// <summary>
        /// A constant, so it is reached through the class and not an instance.
        /// </summary>
        public const ComType Type = ComType.RS485;
        public ReadOnlyDictionary<BroadcastRegister, Delegate> ModbusBroadcastRegister;
        public ReadOnlyDictionary<DeviceIdentification, Delegate> ModbusDeviceRegister;
        /// <summary>
        /// Which of the Init methods ran last decides what this map holds, since InitReadCommands
        /// and InitDeviceCommands both assign it.
        /// </summary>
        public ReadOnlyDictionary<AnalogInputRegister, Delegate> ReadAnalogInputRegister;
        public ReadOnlyDictionary<AnalogOutputRegister, Delegate> ReadAnalogOutputHoldingRegister;
        public ReadOnlyDictionary<DiscreteInputCoil, Delegate> ReadDiscreteInputCoils;
        public ReadOnlyDictionary<DiscreteOutputCoil, Delegate> ReadDiscreteOutputCoils;
        public ReadOnlyDictionary<AnalogOutputRegister, Delegate> WriteAnalogOutputHoldingRegister;
        public ReadOnlyDictionary<DiscreteOutputCoil, Delegate> WriteDiscreteOutputCoils;
        /// <summary>
        /// Only the address-range and address-list constructors create the queue. The other two
        /// leave it null, and SetNextAddr checks for that.
        /// </summary>
        private readonly ConcurrentQueue<Int32> addresses;
        /// <summary>
        /// Created by Generator for the port name. The same object is the lock target of
        /// SendAndRead, Send and SendMulti, so each transfer has the port to itself.
        /// </summary>
        private readonly SerialPort mSerialPort;
        /// <summary>
        /// Supplies RepeatCounter and RepeatDelay for every transfer, and MaxModbusAdr for the
        /// address-range constructor.
        /// </summary>
        private readonly IComSettings settings;
        private readonly ISource source;
        /// <summary>
        /// Records each outgoing frame and each reply as hex, with a prefix on replies that were
        /// rejected.
        /// </summary>
        private readonly ITeleLogger teleLogger;

        /// <summary>
        /// Constructor for a known device. Bus address and channel count come from the item, and
        /// the full read and write maps are built. ModbusDeviceRegister stays null until
        /// InitDeviceCommands is called, and the address queue stays null.
        /// </summary>
        public ModbusCom(BelsaTorItem belsator, IComSettings settings)
        {
            // The source tags every log entry from this instance with the class name and port.
            source = new Source(nameof(ModbusCom), belsator.PortName);
            mSerialPort = Generator.BelsatorModbusPort(belsator.PortName);
            teleLogger = Logger.GetTeleLogger(TeleType.Modbus, belsator.PortName, belsator.SerialNum);
            BusAddr = belsator.Address;
            ChannelLength = belsator.ChannelCnt;
            this.settings = settings;
            // InitReadCommands sets ReadAnalogInputRegister to its five-entry map here, and a
            // later InitDeviceCommands call would replace it with the two-entry discovery map.
            InitReadCommands();
            InitWriteCommands();
        }

        /// <summary>
        ///     For DiscoverThread
        /// </summary>
        public ModbusCom(string portName, IComSettings settings)
        {
            // Discovery instances get a Finder source name and an uninitialized device name in the
            // telegram log, because no serial number is known yet.
            source = new Source($"{nameof(ModbusCom)}Finder", portName);
            mSerialPort = Generator.BelsatorModbusPort(portName);
            teleLogger = Logger.GetTeleLogger(TeleType.Modbus, portName, "uninitialized");
            // Address 1 is probed first and the queue holds 2 through MaxModbusAdr. Example:
            // MaxModbusAdr 10 gives Range(2, 9), that is 2..10. A value of 1 leaves the queue
            // empty, and a value below 1 makes Range throw.
            addresses = new ConcurrentQueue<Int32>(Enumerable.Range(2, settings.MaxModbusAdr - 1));
            // Matches the queue, which starts at 2, so SetNextAddr walks 2..MaxModbusAdr after
            // address 1 has been tried.
            BusAddr = 1;
            this.settings = settings;
            // Only the identification map and the SerialNumber/Version input map exist on
            // discovery instances. The holding register, coil and write dictionaries stay null.
            InitDeviceCommands();
        }

        /// <summary>
        /// For DiscoverThread
        /// </summary>
        public ModbusCom(string portName, IComSettings settings, byte number)
        {
            // Probes one given address. With no queue, SetNextAddr returns false at once.
            source = new Source($"{nameof(ModbusCom)}Finder", portName);
            mSerialPort = Generator.BelsatorModbusPort(portName);
            teleLogger = Logger.GetTeleLogger(TeleType.Modbus, portName, "uninitialized");
            BusAddr = number;
            this.settings = settings;
            InitDeviceCommands();
        }

        /// <summary>
        ///     For DiscoverThread
        /// </summary>
        public ModbusCom(string portName, IComSettings settings, IEnumerable<Int32> addr)
        {
            source = new Source($"{nameof(ModbusCom)}Finder", portName);
            mSerialPort = Generator.BelsatorModbusPort(portName);
            teleLogger = Logger.GetTeleLogger(TeleType.Modbus, portName, "uninitialized");
            // ConcurrentQueue copies the sequence when it is built, so later changes to the
            // caller's sequence do not reach the queue.
            addresses = new ConcurrentQueue<Int32>(addr);
            // The first address becomes the current one. An empty sequence leaves BusAddr at 0.
            // Addresses above 255 are truncated by the byte cast.
            if (addresses.TryDequeue(out var result)) BusAddr = (byte)result;

            this.settings = settings;
            InitDeviceCommands();
        }

        /// <summary>
        /// None of the read or write methods read this property. Each takes its address as a
        /// parameter, so a caller has to pass BusAddr to use the current address.
        /// </summary>
        public byte BusAddr { get; private set; }
        /// <summary>
        /// Stays 0 on instances built for discovery.
        /// </summary>
        public byte ChannelLength { get; private set; }

        /// <summary>
        /// After Close, the next transfer meets a closed port, gets InvalidOperationException from
        /// the discard or write call, and tries TryReOpen. A close is therefore undone by the next
        /// exchange unless the reopen fails.
        /// </summary>
        public void Close()
        {
            mSerialPort.Close();
        }

        /// <summary>
        /// Only hands the port name back to Generator. The port is not closed here, so Close must
        /// be called separately.
        /// </summary>
        public void Dispose()
        {
            Generator.Dispose(mSerialPort.PortName);
        }

        /// <summary>
        /// Empty. The timing of this class does not change with it.
        /// </summary>
        public void FastUp()
        {
        }

        public ISerialPortState GetPortState()
        {
            // A snapshot taken at the moment of the call. It does not follow later opens or
            // closes.
            return new SerialPortState { IsOpen = mSerialPort.IsOpen };
        }

        public void Open()
        {
            // SerialPort.Open throws InvalidOperationException when the port is already open, so
            // calling this twice fails. TryReOpen avoids that by checking IsOpen first.
            mSerialPort.Open();
        }

        /// <summary>
        /// Moves on to the next queued address for discovery. It returns false when the instance
        /// was built without a queue or when the queue is used up. In that case BusAddr keeps its
        /// last value.
        /// </summary>
        public Boolean SetNextAddr()
        {
            // Instances built for a known device or a single address have no queue.
            if (addresses == null) return false;

            // The dequeue itself is safe across threads, but setting BusAddr is not synchronized
            // with callers that read it.
            if (addresses.TryDequeue(out var result))
            {
                // The cast keeps only the low byte, so 256 would become 0.
                BusAddr = (byte)result;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Empty, like FastUp.
        /// </summary>
        public void SlowDown()
        {
        }

        /// <summary>
        /// Reports success when the port is already open. Any failure to open is swallowed and
        /// reported as false.
        /// </summary>
        private Boolean TryReOpen()
        {
            try
            {
                // Checked first because opening an already open port throws. That would turn a
                // healthy port into a reported failure.
                if (mSerialPort.IsOpen) return true;

                // Any exception here, such as the port being in use, lands in the catch and turns
                // into false. The transfer loop then stops with ClosedPort.
                mSerialPort.Open();
                return true;
            }
            catch { return false; }
        }
        #region Init methods

        /// <summary>
        ///     Special method only for <see cref="DeviceThread.DiscoverThread" />
        /// </summary>
        public void InitDeviceCommands()
        {
            // Three keys share the list-returning ReadStringValues. ProductName uses the
            // single-string ReadStringValue with its different argument list.
            ModbusDeviceRegister = new ReadOnlyDictionary<DeviceIdentification, Delegate>(
                new Dictionary<DeviceIdentification, Delegate>
                {
                    { DeviceIdentification.VendorName, new ReadStringValuesDel(ReadStringValues) },
                    { DeviceIdentification.ProductCode, new ReadStringValuesDel(ReadStringValues) },
                    { DeviceIdentification.Revision, new ReadStringValuesDel(ReadStringValues) },
                    { DeviceIdentification.ProductName, new ReadStringValueDel(ReadStringValue) }
                });

            // Replaces any earlier map. Called after InitReadCommands, it drops ADC, Temperature,
            // Humidity and MinMax. Called before, it loses SerialNumber when InitReadCommands
            // runs.
            ReadAnalogInputRegister = new ReadOnlyDictionary<AnalogInputRegister, Delegate>(
                new Dictionary<AnalogInputRegister, Delegate>
                {
                    { AnalogInputRegister.SerialNumber, new ReadInputByteValueDel(ReadInputByteValue) },
                    { AnalogInputRegister.Version, new ReadInputByteValueDel(ReadInputByteValue) }
                });
        }

        /// <summary>
        /// Must run before any lookup in the read dictionaries. Until then they are null on
        /// instances built by the first constructor.
        /// </summary>
        public void InitReadCommands()
        {
            // Version appears here and in the discovery map. SerialNumber does not, so a device
            // instance cannot read it through this map.
            ReadAnalogInputRegister = new ReadOnlyDictionary<AnalogInputRegister, Delegate>(
                new Dictionary<AnalogInputRegister, Delegate>
                {
                    { AnalogInputRegister.ADC, new ReadUIntValueDel(ReadUIntValue) },
                    { AnalogInputRegister.Temperature, new ReadShortValuesDel(ReadShortValues) },
                    { AnalogInputRegister.Humidity, new ReadShortValuesDel(ReadShortValues) },
                    { AnalogInputRegister.MinMax, new ReadNewShortValueDel(ReadNewShortValue) },
                    { AnalogInputRegister.Version, new ReadInputByteValueDel(ReadInputByteValue) }
                });

            // The delegate stored under a key decides the out type. CalibPointEdgeValues gives
            // List<ushort>, CalibPointTempValues gives List<uint>, CalibPointOffsets gives
            // List<short>, HumidFactor gives a byte and TempFactor a short. LogConfig can only be
            // read, because it has no write entry.
            ReadAnalogOutputHoldingRegister = new ReadOnlyDictionary<AnalogOutputRegister, Delegate>(
                new Dictionary<AnalogOutputRegister, Delegate>
                {
                    { AnalogOutputRegister.TempFactor, new ReadShortValueDel(ReadShortValue) },
                    { AnalogOutputRegister.HumidFactor, new ReadOutputByteValueDel(ReadOutputByteValue) },
                    { AnalogOutputRegister.TempOffset, new ReadShortValueDel(ReadShortValue) },
                    { AnalogOutputRegister.HumidOffset, new ReadShortValueDel(ReadShortValue) },
                    {
                        AnalogOutputRegister.VirtSensor1Offset,
                        new ReadShortValueDel(ReadShortValue)
                    },
                    {
                        AnalogOutputRegister.VirtSensor2Factor,
                        new ReadShortValueDel(ReadShortValue)
                    },
                    {
                        AnalogOutputRegister.CalibPointEdgeValues,
                        new ReadUShortValuesDel(ReadUShortValues)
                    },
                    {
                        AnalogOutputRegister.CalibPointTempValues,
                        new ReadCalibPointEdgeValuesDel(ReadCalibPointEdgeValues)
                    },
                    {
                        AnalogOutputRegister.CalibPointOffsets,
                        new ReadCalibPointTempValuesDel(ReadCalibPointTempValues)
                    },
                    { AnalogOutputRegister.LogMode, new ReadOutputByteValueDel(ReadOutputByteValue) },
                    { AnalogOutputRegister.LogStatus, new ReadOutputByteValueDel(ReadOutputByteValue) },
                    { AnalogOutputRegister.LogInterval, new ReadUShortValueDel(ReadUShortValue) },
                    { AnalogOutputRegister.LogHeader, new ReadDateTimeValueDel(ReadDateTimeValue) },
                    {
                        AnalogOutputRegister.LogConfig,
                        new ReadLogConfigValueDel(ReadLogConfigValue)
                    }
                });

            // BitArray entries return the eight bits of the first coil data byte. Boolean entries
            // return true when any of those eight bits is set.
            ReadDiscreteOutputCoils = new ReadOnlyDictionary<DiscreteOutputCoil, Delegate>(
                new Dictionary<DiscreteOutputCoil, Delegate>
                {
                    { DiscreteOutputCoil.Coil1, new ReadBitArrayValueDel(ReadBitArrayValue) },
                    {
                        DiscreteOutputCoil.CalibPointSelectCoil,
                        new ReadOutputBooleanValueDel(ReadOutputBooleanValue)
                    },
                    {
                        DiscreteOutputCoil.VirtSensor1CalibEnabled,
                        new ReadOutputBooleanValueDel(ReadOutputBooleanValue)
                    },
                    {
                        DiscreteOutputCoil.VirtSensor2CalibEnabled,
                        new ReadOutputBooleanValueDel(ReadOutputBooleanValue)
                    },
                    {
                        DiscreteOutputCoil.HighTempAlarmCoils,
                        new ReadBitArrayValueDel(ReadBitArrayValue)
                    },
                    {
                        DiscreteOutputCoil.SensorAlarmCoils,
                        new ReadBitArrayValueDel(ReadBitArrayValue)
                    },
                    {
                        DiscreteOutputCoil.LogResetCoil,
                        new ReadOutputBooleanValueDel(ReadOutputBooleanValue)
                    }
                });

            // The only discrete input exposed. It is read like an output coil, from the first data
            // byte of the reply.
            ReadDiscreteInputCoils = new ReadOnlyDictionary<DiscreteInputCoil, Delegate>(
                new Dictionary<DiscreteInputCoil, Delegate>
                    { { DiscreteInputCoil.AlarmFlag, new ReadInputBooleanValueDel(ReadInputBooleanValue) } });
        }
        #endregion
        #region Get Modbus answers from belsator
        /// <summary>
        /// Builds an 8-bit array from one byte, least significant bit first. Example: 0x05 sets
        /// bits 0 and 2.
        /// </summary>
        private Boolean GetBitArrayValue(Byte sData, out BitArray value)
        {
            try
            {
                // One byte always yields eight bits, whatever coil count was requested. Modbus
                // pads unused bits with zero, so a request for three coils answered with 0x05
                // gives bits 0 and 2 set and bits 3 to 7 clear.
                value = new BitArray(new[] { sData });
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Any nonzero byte gives true, so with several coils packed into the byte, one set coil is
        /// enough.
        /// </summary>
        private Boolean GetBooleanValue(Byte sData, out Boolean value)
        {
            try
            {
                value = Convert.ToBoolean(sData);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = false;
                return false;
            }
        }

        /// <summary>
        /// Only the low byte of the first register is kept, so 0x0102 gives 2. A reply with no
        /// registers gives false.
        /// </summary>
        private Boolean GetByteValue(List<Byte[]> sData, out Byte value)
        {
            try
            {
                // After the byte swap in GetRegisterData, index 0 is the low byte of the register.
                value = sData.First()[0];
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Byte 3 is the first data byte after the address, function code and byte count. Only
        /// these first eight coils are ever looked at.
        /// </summary>
        private Byte GetCoilData(List<Byte> sRsp)
        {
            return sRsp[3];
        }

        /// <summary>
        /// Needs exactly seven registers. Only the low byte of each one is kept. The year is stored
        /// as an offset from 2000, so 24 gives 2024. Values that make no valid date are caught and
        /// returned as MinValue.
        /// </summary>
        private Boolean GetDateTimeValue(List<Byte[]> sData, out DateTime value)
        {
            var nVal = new Byte[7];
            try
            {
                if (sData.Count != 7)
                    throw new ArgumentOutOfRangeException($"{nameof(sData)}.{nameof(sData.Count)}", sData.Count,
                        ErrorDict.AOORExcept);

                // Each register is read whole and then cut to its low byte, so [18,00] becomes 24
                // and a high byte is dropped.
                for (var i = 0; i < 7; i++) nVal[i] = (Byte)BitConverter.ToUInt16(sData[i], 0);

                // nVal[0] is the year offset and nVal[1] the month. Day, hour, minute and second
                // come from nVal[3] to nVal[6], and nVal[2] is not passed on. Out-of-range values
                // such as month 0 make DateTime throw ArgumentOutOfRangeException, which the first
                // catch logs with its message.
                value = new DateTime(2000 + nVal[0], nVal[1], nVal[3], nVal[4], nVal[5], nVal[6]);
                return true;
            }
            catch (ArgumentOutOfRangeException e)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), e.Message, e.ParamName);
                value = DateTime.MinValue;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = DateTime.MinValue;
                return false;
            }
        }

        /// <summary>
        /// Needs exactly two registers. They are passed to LogConfig in the order they were
        /// received.
        /// </summary>
        private Boolean GetLogConfigValue(List<Byte[]> sData, out LogConfig value)
        {
            var nVal = new UInt16[2];
            try
            {
                if (sData.Count != 2)
                    throw new ArgumentOutOfRangeException($"{nameof(sData)}.{nameof(sData.Count)}", sData.Count,
                        ErrorDict.AOORExcept);

                // The casts here and on the next line leave the values unchanged, since nVal is
                // already UInt16.
                for (var i = 0; i < 2; i++) nVal[i] = BitConverter.ToUInt16(sData[i], 0);

                value = new LogConfig((UInt16)nVal[0], (UInt16)nVal[1]);
                return true;
            }
            catch (ArgumentOutOfRangeException e)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), e.Message, e.ParamName);
                value = null;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Needs exactly two registers. The first is the flag, read from its low byte after the
        /// reversal; the second is the signed value.
        /// </summary>
        private Boolean GetNewShortValue(List<Byte[]> sData, out NewShortValue value)
        {
            try
            {
                if (sData.Count != 2)
                    throw new ArgumentOutOfRangeException($"{nameof(sData)}.{nameof(sData.Count)}", sData.Count,
                        ErrorDict.AOORExcept);

                // Registers [01,00] and [F6,FF] give value -10 with flag true. Any nonzero low
                // byte in the first register counts as true.
                value = new NewShortValue(BitConverter.ToInt16(sData[1], 0), BitConverter.ToBoolean(sData[0], 0));
                return true;
            }
            catch (ArgumentOutOfRangeException e)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), e.Message, e.ParamName);
                value = null;
                return false;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = null;
                return false;
            }
        }

        /// <summary>
        /// Splits a device-identification reply into objects. Byte 7 holds the number of objects,
        /// and the length of the first object is at byte 9, directly followed by its data.
        /// </summary>
        private List<Byte[]> GetObjectData(List<Byte> sRsp)
        {
            // Byte offsets assume the Read Device Identification reply layout, with the first
            // object id at byte 8 and its length at byte 9.
            Byte ObjectOffset = 9;
            var ObjectLen = new List<Byte[]>();
            // A reply reporting zero objects returns an empty list. GetStringValue then fails on
            // index 0, while GetStringValues succeeds with an empty list.
            for (var l = 0; l < sRsp[7]; l++)
            {
                // The empty array added here only reserves the slot. The next line overwrites it
                // with the copied object bytes.
                ObjectLen.Add(new Byte[sRsp[ObjectOffset]]);
                ObjectLen[l] = sRsp.GetRange(ObjectOffset + 1, sRsp[ObjectOffset]).ToArray();
                // Moves past the data plus two more bytes: the next object's id and its length
                // byte. Example: length 5 at offset 9 means data 10..14, and the next length is at
                // 16. The offset is a byte, so replies longer than 255 bytes wrap around.
                ObjectOffset += sRsp[ObjectOffset];
                ObjectOffset += 2;
            }

            return ObjectLen;
        }

        /// <summary>
        /// Splits a read-registers reply into registers. Byte 2 is the byte count and the data
        /// starts at byte 3. Each register arrives high byte first and is reversed so that
        /// BitConverter reads it on a little-endian machine. Example: count 4, bytes 01 2C 00 0A
        /// give [2C,01] and [0A,00], which read as 300 and 10.
        /// </summary>
        private List<Byte[]> GetRegisterData(List<Byte> sRsp)
        {
            Byte RegisterOffset = 3;
            var RegisterLen = new List<Byte[]>();
            // An odd byte count would take one byte past the data (into the CRC) for the last
            // register.
            for (var l = 0; l < sRsp[2];
                l += 2)
            {
                // Each GetRange copies two bytes, so reversing the copy leaves the reply list
                // untouched.
                var reverseRegister = sRsp.GetRange(RegisterOffset + l, 2);
                reverseRegister.Reverse();
                RegisterLen.Add(reverseRegister.ToArray());
            }

            return RegisterLen;
        }

        /// <summary>
        /// Takes the first register as signed: [FF,FF] reads as -1.
        /// </summary>
        private Boolean GetShortValue(List<Byte[]> sData, out Int16 value)
        {
            try
            {
                // Only the first register is used, so extra registers in a longer reply are
                // ignored. An empty list throws from First and is reported as a conversion
                // failure.
                value = BitConverter.ToInt16(sData.First(), 0);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        /// <summary>
        /// Every entry is filled; null never comes from the device here. The nullable list only
        /// matches the delegate type.
        /// </summary>
        private Boolean GetShortValues(List<Byte[]> sData, out List<Int16?> values)
        {
            try
            {
                values = new List<Int16?>();
                // The int16 result is implicitly lifted to Int16?, so every entry has a value.
                for (var i = 0; i < sData.Count; i++) values.Add(BitConverter.ToInt16(sData[i], 0));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Overload for the List&lt;Int16&gt; out type, used by ReadCalibPointTempValues. The
        /// compiler picks it by the type of the out argument.
        /// </summary>
        private Boolean GetShortValues(List<Byte[]> sData, out List<Int16> values)
        {
            try
            {
                values = new List<Int16>();
                for (var i = 0; i < sData.Count; i++) values.Add(BitConverter.ToInt16(sData[i], 0));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Only the first object is decoded, using the system's default ANSI code page.
        /// </summary>
        private Boolean GetStringValue(List<Byte[]> sData, out String value)
        {
            try
            {
                // Any further objects in the reply are ignored. An empty list throws on index 0
                // and returns String.Empty with false.
                value = Encoding.Default.GetString(sData[0]);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = String.Empty;
                return false;
            }
        }

        /// <summary>
        /// The list is created before the try, but a decode failure still returns null.
        /// </summary>
        private Boolean GetStringValues(List<Byte[]> sData, out List<String> values)
        {
            // Assigned before the try so the out parameter is set on every path; the catch
            // replaces it.
            values = new List<String>();
            try
            {
                for (var i = 0; i < sData.Count; i++) values.Add(Encoding.Default.GetString(sData[i]));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// Each register is read as 16 bits and widened, so each value stays below 65536.
        /// </summary>
        private Boolean GetUIntValues(List<Byte[]> sData, out List<UInt32> values)
        {
            try
            {
                values = new List<UInt32>();
                // Example: [FF,FF] gives 65535, not -1, because the register is read unsigned.
                for (var i = 0; i < sData.Count; i++) values.Add(BitConverter.ToUInt16(sData[i], 0));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                values = null;
                return false;
            }
        }

        /// <summary>
        /// The ADC value is one 16-bit register widened to uint.
        /// </summary>
        private Boolean GetUIntValue(List<Byte[]> sData, out UInt32 value)
        {
            try
            {
                // Any registers after the first are ignored.
                value = BitConverter.ToUInt16(sData.First(), 0);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        private Boolean GetUShortValue(List<Byte[]> sData, out UInt16 value)
        {
            try
            {
                // Example: [2C,01] gives 300.
                value = BitConverter.ToUInt16(sData.First(), 0);
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                value = 0;
                return false;
            }
        }

        private Boolean GetUShortValues(List<Byte[]> sData, out List<UInt16> values)
        {
            try
            {
                values = new List<UInt16>();
                // Example: bytes 00 64 00 C8 become [64,00] and [C8,00], giving 100 and 200.
                for (var i = 0; i < sData.Count; i++) values.Add(BitConverter.ToUInt16(sData[i], 0));
                return true;
            }
            catch
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                    ErrorDict.Convertion);
                values = null;
                return false;
            }
        }
        #endregion
        #region ReadMethods and some SendMethods
        /// <summary>
        /// Every read wrapper maps a good reply to CommunicationFinished and a failed decode to
        /// ExtractingError. Otherwise it passes the transfer state through with a default output.
        /// </summary>
        private RspState ReadBitArrayValue(DiscreteOutputCoil coil, byte addr, int offset, int length,
            out BitArray value)
        {
            // The length goes into the request only. The result always holds eight bits from the
            // first data byte, whatever length was asked for.
            var rspState = SendAndRead(RegisterToString.GetCoil(coil, addr, offset, length), out var Response);
            if (rspState == RspState.OK)
            {
                var coilVal = GetCoilData(Response);
                if (GetBitArrayValue(coilVal, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = null;
            return rspState;
        }

        private RspState ReadCalibPointEdgeValues(AnalogOutputRegister register, byte addr, int offset, int length,
            out List<uint> values)
        {
            // Invoked through the CalibPointTempValues entry. The values come back widened to
            // uint, one per 16-bit register.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetUIntValues(sData, out values))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            values = null;
            return rspState;
        }

        private RspState ReadCalibPointTempValues(AnalogOutputRegister register, byte addr, int offset, int length,
            out List<short> values)
        {
            // Invoked through the CalibPointOffsets entry. Each register is decoded as signed.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetShortValues(sData, out values))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            values = null;
            return rspState;
        }

        private RspState ReadDateTimeValue(AnalogOutputRegister register, byte addr, int offset, int length,
            out DateTime value)
        {
            // Length should be seven registers, because GetDateTimeValue rejects any other count
            // with ExtractingError after a good transfer.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetDateTimeValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = DateTime.MinValue;
            return rspState;
        }

        private RspState ReadInputBooleanValue(DiscreteInputCoil coil, byte addr, int offset, int length,
            out bool value)
        {
            // The coil is an input coil, but the reply is parsed the same way as an output coil,
            // from byte 3.
            var rspState = SendAndRead(RegisterToString.GetCoil(coil, addr, offset, length), out var Response);
            if (rspState == RspState.OK)
            {
                var coilVal = GetCoilData(Response);
                if (GetBooleanValue(coilVal, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = false;
            return rspState;
        }


        private RspState ReadInputByteValue(AnalogInputRegister register, byte addr, int offset, int length,
            out byte value)
        {
            // Serves the SerialNumber and Version entries, and keeps only the low byte of the
            // first register.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetByteValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = 0;
            return rspState;
        }

        private RspState ReadLogConfigValue(AnalogOutputRegister register, byte addr, int offset, int length,
            out LogConfig value)
        {
            // Length should be two registers, since GetLogConfigValue rejects any other count.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetLogConfigValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = null;
            return rspState;
        }

        private RspState ReadNewShortValue(AnalogInputRegister register, byte addr, int offset, int length,
            out NewShortValue value)
        {
            // Length should be two registers: the flag register first, then the value.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetNewShortValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = null;
            return rspState;
        }

        private RspState ReadOutputBooleanValue(DiscreteOutputCoil coil, byte addr, int offset, int length,
            out bool value)
        {
            var rspState = SendAndRead(RegisterToString.GetCoil(coil, addr, offset, length), out var Response);
            if (rspState == RspState.OK)
            {
                var coilVal = GetCoilData(Response);
                if (GetBooleanValue(coilVal, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = false;
            return rspState;
        }

        private RspState ReadOutputByteValue(AnalogOutputRegister register, byte addr, int offset, int length,
            out byte value)
        {
            // Serves HumidFactor, LogMode and LogStatus. Only the low byte is returned, so a
            // register value of 300 reads as 44.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetByteValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = 0;
            return rspState;
        }

        private RspState ReadShortValue(AnalogOutputRegister register, byte addr, int offset, int length,
            out short value)
        {
            // A register value of 0xFFFF reads as -1 here, while ReadUShortValue would return
            // 65535.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetShortValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = 0;
            return rspState;
        }

        private RspState ReadShortValues(AnalogInputRegister register, byte addr, int offset, int length,
            out List<short?> values)
        {
            // Serves the Temperature and Humidity entries, one nullable short per register
            // received.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetShortValues(sData, out values))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            values = null;
            return rspState;
        }

        /// <summary>
        /// The object is sent by its own identifier, and only the first object in the reply is
        /// used.
        /// </summary>
        private RspState ReadStringValue(ObjectIdentification objectID, byte addr, out string value)
        {
            // The reply is split into objects by GetObjectData. Only the first object becomes the
            // string.
            var rspState = SendAndRead(RegisterToString.GetString(objectID, addr), out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetObjectData(Response);
                if (GetStringValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = null;
            return rspState;
        }

        private RspState ReadStringValues(DeviceIdentification register, byte addr, out List<string> values)
        {
            // Each object in the reply becomes one string, in the order the device sent them.
            var rspState = SendAndRead(RegisterToString.GetString(register, addr), out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetObjectData(Response);
                if (GetStringValues(sData, out values))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            values = null;
            return rspState;
        }

        private RspState ReadUIntValue(AnalogInputRegister register, byte addr, int offset, int length,
            out uint value)
        {
            // Serves the ADC entry.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetUIntValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = 0;
            return rspState;
        }

        private RspState ReadUShortValue(AnalogOutputRegister register, byte addr, int offset, int length,
            out ushort value)
        {
            // Serves LogInterval. Only the first register is read, even if length asks for more.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetUShortValue(sData, out value))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            value = 0;
            return rspState;
        }

        private RspState ReadUShortValues(AnalogOutputRegister register, byte addr, int offset, int length,
            out List<ushort> values)
        {
            // Serves CalibPointEdgeValues, one ushort per register received.
            var rspState = SendAndRead(RegisterToString.GetRegister(register, addr, offset, length),
                out var Response);
            if (rspState == RspState.OK)
            {
                var sData = GetRegisterData(Response);
                if (GetUShortValues(sData, out values))
                    return RspState.CommunicationFinished;
                return RspState.ExtractingError;
            }

            values = null;
            return rspState;
        }

        /// <summary>
        /// Sends a read request and collects the reply one byte at a time. No length is expected:
        /// the frame is taken as complete when the port's read timeout fires after at least one
        /// byte has arrived. Only then is the CRC checked, so the timeout also sets the reply
        /// latency.
        /// </summary>
        private RspState SendAndRead(byte[] message, out List<Byte> sRsp)
        {
            // Returned unchanged only when RepeatCounter is zero or less. Every loop exit sets it
            // or returns directly.
            RspState result = RspState.Undefined;
            sRsp = new List<byte>();
            // The lock on the port serializes every transfer on this instance, so request and
            // reply frames from different threads never interleave. Send and SendMulti take the
            // same lock.
            lock (mSerialPort)
            {
                // Attempts are counted from 1. With RepeatCounter 3 and a silent device: attempt 1
                // times out and sleeps, attempt 2 times out and sleeps, attempt 3 times out and
                // logs the warning, the counter reaches 4 and NothingReceived is returned.
                var sendCounter = 1;
                var ReadState = ComState.SendMessage;
                // With RepeatCounter at zero or below the loop never runs and the result stays
                // Undefined.
                while (sendCounter <= settings.RepeatCounter)
                    try
                    {
                        switch (ReadState)
                        {
                            //Send Message and read ModbusStart Byte
                            case ComState.SendMessage:
                                // Stale bytes from an earlier exchange are dropped first.
                                // Otherwise they would be read as the start of this reply and
                                // spoil the CRC.
                                sRsp.Clear();
                                // Needs an open port. On a closed port this throws
                                // InvalidOperationException, which leads into the reopen branch.
                                mSerialPort.DiscardInBuffer();
                                mSerialPort.DiscardOutBuffer();
                                // Logged before writing, so a frame that fails to write still
                                // shows in the telegram log.
                                teleLogger.LogSend(BitConverter.ToString(message));
                                mSerialPort.Write(message, 0, message.Length);
                                // Blocks for the port's read timeout. A timeout here comes while
                                // ReadState is still SendMessage, so it counts as no answer and
                                // leads to a resend.
                                sRsp.Add((Byte)mSerialPort.ReadByte());
                                ReadState = ComState.WaitingForResponse;
                                break;
                            //Read Message
                            case ComState.WaitingForResponse:
                                // Each byte restarts the read timeout, so the reply ends one
                                // timeout period after its last byte. The port must have a finite
                                // ReadTimeout, or this never returns.
                                sRsp.Add((Byte)mSerialPort.ReadByte());
                                break;
                            // ReadState only ever holds SendMessage or WaitingForResponse here.
                            // This branch only counts an attempt so the loop cannot spin.
                            default:
                                sendCounter++;
                                result = RspState.InvalidReading;
                                break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        if (ReadState == ComState.WaitingForResponse)
                        {
                            // A timeout in this state means the reply has ended, not that it
                            // failed. The reply is judged once by its CRC and never retried, even
                            // when the CRC is wrong.
                            if (Crc.CheckCRC(sRsp))
                            {
                                teleLogger.LogRead(BitConverter.ToString(sRsp.ToArray()));
                                return RspState.OK;
                            }

                            teleLogger.LogRead($"TimeOut: {BitConverter.ToString(sRsp.ToArray())}");
                            return RspState.InvalidChecksum;
                        }

                        // A timeout before the first byte means the device did not answer. Every
                        // attempt but the last waits RepeatDelay and then resends.
                        if (sendCounter < settings.RepeatCounter)
                        {
                            // The debug entry carries the attempt number, so the log shows how
                            // many sends were tried.
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, sendCounter.ToString());
                            Thread.Sleep(settings.RepeatDelay);
                        }
                        else
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, sendCounter.ToString());
                            Logger.WriteWarning(source.Task, ErrorDict.NoCommunication);
                        }

                        // Also set on the last attempt, so a device that never answers yields
                        // NothingReceived once the loop condition fails.
                        result = RspState.NothingReceived;
                        ReadState = ComState.SendMessage;
                        sendCounter++;
                    }
                    catch (InvalidOperationException)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                            ErrorDict.ClosedPort, sendCounter.ToString());
                        result = RspState.ClosedPort;
                        // A successful reopen uses up an attempt and waits RepeatDelay before
                        // resending. A failed reopen leaves the loop with ClosedPort.
                        if (TryReOpen())
                        {
                            sendCounter++;
                            Thread.Sleep(settings.RepeatDelay);
                            ReadState = ComState.SendMessage;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        // Any other exception ends the transfer at once, without retry, as
                        // InvalidReading.
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                            ErrorDict.Unspecified, sendCounter.ToString());
                        result = RspState.InvalidReading;
                        break;
                    }

                // The last failure reason is returned once the attempts are used up or a break
                // leaves the loop.
                return result;
            }
        }
        #endregion
        #region WriteMethods and some SendMethods
        /// <summary>
        /// Holding registers and coils not listed here cannot be written through the dictionaries.
        /// LogIntervalValue shares WriteUShortValue with LogInterval, but through its own delegate
        /// type.
        /// </summary>
        public void InitWriteCommands()
        {
            // Reading and writing a key can use different value types. CalibPointEdgeValues is
            // written as one ushort but read as a list, CalibPointTempValues is written from
            // List<uint>, and CalibPointOffsets from List<short>.
            WriteAnalogOutputHoldingRegister = new ReadOnlyDictionary<AnalogOutputRegister, Delegate>(
                new Dictionary<AnalogOutputRegister, Delegate>
                {
                    { AnalogOutputRegister.TempFactor, new WriteShortValueDel(WriteShortValue) },
                    { AnalogOutputRegister.HumidFactor, new WriteOutputByteValueDel(WriteOutputByteValue) },
                    { AnalogOutputRegister.TempOffset, new WriteShortValueDel(WriteShortValue) },
                    { AnalogOutputRegister.HumidOffset, new WriteShortValueDel(WriteShortValue) },
                    {
                        AnalogOutputRegister.VirtSensor1Offset,
                        new WriteShortValueDel(WriteShortValue)
                    },
                    {
                        AnalogOutputRegister.VirtSensor2Factor,
                        new WriteShortValueDel(WriteShortValue)
                    },
                    {
                        AnalogOutputRegister.CalibPointEdgeValues,
                        new WriteUShortValueDel(WriteUShortValue)
                    },
                    {
                        AnalogOutputRegister.CalibPointTempValues,
                        new WriteUIntValuesDel(WriteUIntValues)
                    },
                    {
                        AnalogOutputRegister.CalibPointOffsets,
                        new WriteShortValuesDel(WriteShortValues)
                    },
                    { AnalogOutputRegister.LogMode, new WriteOutputByteValueDel(WriteOutputByteValue) },
                    { AnalogOutputRegister.LogStatus, new WriteOutputByteValueDel(WriteOutputByteValue) },
                    { AnalogOutputRegister.LogInterval, new WriteUShortValueDel(WriteUShortValue) },
                    { AnalogOutputRegister.LogHeader, new WriteDateTimeValueDel(WriteDateTimeValue) },
                    {
                        AnalogOutputRegister.LogModeValue,
                        new WriteLogModeValueDel(WriteLogModeValue)
                    },
                    {
                        AnalogOutputRegister.LogIntervalValue,
                        new WriteLogIntervalValueDel(WriteUShortValue)
                    }
                });

            // Keys match the coil read map one for one. Each key uses a bit array or a single bool
            // the same way in both maps.
            WriteDiscreteOutputCoils = new ReadOnlyDictionary<DiscreteOutputCoil, Delegate>(
                new Dictionary<DiscreteOutputCoil, Delegate>
                {
                    { DiscreteOutputCoil.Coil1, new WriteBitArrayValueDel(WriteBitArrayValue) },
                    {
                        DiscreteOutputCoil.CalibPointSelectCoil,
                        new WriteBooleanValueDel(WriteBooleanValue)
                    },
                    {
                        DiscreteOutputCoil.VirtSensor1CalibEnabled,
                        new WriteBooleanValueDel(WriteBooleanValue)
                    },
                    {
                        DiscreteOutputCoil.VirtSensor2CalibEnabled,
                        new WriteBooleanValueDel(WriteBooleanValue)
                    },
                    {
                        DiscreteOutputCoil.HighTempAlarmCoils,
                        new WriteBitArrayValueDel(WriteBitArrayValue)
                    },
                    {
                        DiscreteOutputCoil.SensorAlarmCoils,
                        new WriteBitArrayValueDel(WriteBitArrayValue)
                    },
                    {
                        DiscreteOutputCoil.LogResetCoil,
                        new WriteBooleanValueDel(WriteBooleanValue)
                    }
                });
        }

        /// <summary>
        /// Single-coil and single-register writes. The device echoes the request, so the reply is
        /// complete once it is as long as the request, and it must match the request's CRC.
        /// </summary>
        private RspState Send(byte[] message)
        {
            // Returned as is only if RepeatCounter is zero or less.
            var result = RspState.Undefined;
            var sRsp = new List<byte>();

            // Same lock as SendAndRead, so a write never interleaves with a read on this instance.
            lock (mSerialPort)
            {
                var sendCounter = 1;
                var ReadState = ComState.SendMessage;
                while (sendCounter <= settings.RepeatCounter)
                    try
                    {
                        switch (ReadState)
                        {
                            //Send Message and read ModbusStart Byte
                            case ComState.SendMessage:
                                sRsp.Clear();
                                // Drops bytes from earlier traffic so they are not counted toward
                                // the echo length.
                                mSerialPort.DiscardInBuffer();
                                mSerialPort.DiscardOutBuffer();
                                teleLogger.LogSend(BitConverter.ToString(message));
                                mSerialPort.Write(message, 0, message.Length);
                                sRsp.Add((Byte)mSerialPort.ReadByte());
                                ReadState = ComState.WaitingForResponse;
                                break;
                            //Read Message
                            case ComState.WaitingForResponse:
                                // Bytes are checked after each read, so the check runs exactly
                                // when the count reaches the request length.
                                sRsp.Add((Byte)mSerialPort.ReadByte());
                                // A shorter echo never reaches this check. It ends in a timeout
                                // and a resend.
                                if (sRsp.Count >= message.Length)
                                {
                                    if (Crc.CompareCRC(message, sRsp))
                                    {
                                        teleLogger.LogRead(BitConverter.ToString(sRsp.ToArray()));
                                        return RspState.OK;
                                    }

                                    teleLogger.LogRead($"WriteError: {BitConverter.ToString(sRsp.ToArray())}");
                                    return RspState.InvalidChecksum;
                                }

                                break;
                            default:
                                sendCounter++;
                                result = RspState.InvalidReading;
                                break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        // Unlike SendAndRead, this does not look at ReadState. A timeout halfway
                        // through the echo also counts as no answer, and the whole request is sent
                        // again.
                        if (sendCounter < settings.RepeatCounter)
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, sendCounter.ToString());
                            Thread.Sleep(settings.RepeatDelay);
                        }
                        else
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, sendCounter.ToString());
                            Logger.WriteWarning(source.Task, ErrorDict.NoCommunication);
                        }

                        result = RspState.NothingReceived;
                        // The partial echo is dropped, because the SendMessage branch clears the
                        // list before resending.
                        ReadState = ComState.SendMessage;
                        sendCounter++;
                    }
                    catch (InvalidOperationException)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                            ErrorDict.ClosedPort, sendCounter.ToString());
                        // Same reopen rule as in SendAndRead: a reopen costs an attempt and waits
                        // RepeatDelay, and a failed reopen ends with ClosedPort.
                        result = RspState.ClosedPort;
                        if (TryReOpen())
                        {
                            sendCounter++;
                            Thread.Sleep(settings.RepeatDelay);
                            ReadState = ComState.SendMessage;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                            ErrorDict.Unspecified, sendCounter.ToString());
                        result = RspState.InvalidReading;
                        break;
                    }

                return result;
            }
        }

        /// <summary>
        /// Multi-coil and multi-register writes. The reply is a fixed 8 bytes: address, function
        /// code, start, quantity and CRC. Byte 5 is the low byte of the quantity and must equal the
        /// count that was sent.
        /// </summary>
        private RspState SendMulti(byte[] message, byte length)
        {
            // The length parameter is the expected quantity low byte, not a byte count of the
            // reply.
            var result = RspState.Undefined;
            var sRsp = new List<byte>();
            // Shares the port lock with SendAndRead and Send.
            lock (mSerialPort)
            {
                var sendCounter = 1;
                var ReadState = ComState.SendMessage;
                while (sendCounter <= settings.RepeatCounter)
                    try
                    {
                        switch (ReadState)
                        {
                            case ComState.SendMessage:
                                //Send Message and read ModbusStart Byte
                                sRsp.Clear();
                                mSerialPort.DiscardInBuffer();
                                mSerialPort.DiscardOutBuffer();
                                teleLogger.LogSend(BitConverter.ToString(message));
                                mSerialPort.Write(message, 0, message.Length);
                                sRsp.Add((Byte)mSerialPort.ReadByte());
                                ReadState = ComState.WaitingForResponse;
                                break;
                            case ComState.WaitingForResponse:
                                //Read Message
                                sRsp.Add((Byte)mSerialPort.ReadByte());
                                // Checked after every byte, so the decision is taken at exactly
                                // eight bytes. Any later bytes are left in the input buffer until
                                // the next discard.
                                if (sRsp.Count >= 8)
                                {
                                    // A good CRC with the wrong quantity is reported as
                                    // InvalidChecksum, the same as a bad CRC.
                                    if (Crc.CheckCRC(sRsp) && sRsp[5] == length)
                                    {
                                        teleLogger.LogRead(BitConverter.ToString(sRsp.ToArray()));
                                        return RspState.OK;
                                    }

                                    teleLogger.LogRead($"WriteError: {BitConverter.ToString(sRsp.ToArray())}");
                                    return RspState.InvalidChecksum;
                                }

                                break;
                            default:
                                sendCounter++;
                                result = RspState.InvalidReading;
                                break;
                        }
                    }
                    catch (TimeoutException)
                    {
                        // As in Send, a timeout before all eight bytes arrive leads to a full
                        // resend while attempts remain.
                        if (sendCounter < settings.RepeatCounter)
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, sendCounter.ToString());
                            Thread.Sleep(settings.RepeatDelay);
                        }
                        else
                        {
                            Logger.WriteDebug(source.Task, ErrorDict.Timeout, sendCounter.ToString());
                            Logger.WriteWarning(source.Task, ErrorDict.NoCommunication);
                        }

                        result = RspState.NothingReceived;
                        ReadState = ComState.SendMessage;
                        sendCounter++;
                    }
                    catch (InvalidOperationException)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                            ErrorDict.ClosedPort, sendCounter.ToString());
                        // On a closed port, TryReOpen decides between another attempt and giving
                        // up with ClosedPort.
                        result = RspState.ClosedPort;
                        if (TryReOpen())
                        {
                            sendCounter++;
                            Thread.Sleep(settings.RepeatDelay);
                            ReadState = ComState.SendMessage;
                        }
                        else
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name),
                            ErrorDict.Unspecified, sendCounter.ToString());
                        result = RspState.InvalidReading;
                        break;
                    }

                return result;
            }
        }

        private RspState WriteBitArrayValue(DiscreteOutputCoil coil, byte addr, int offset, BitArray value)
        {
            // The quantity check uses the bit count cast to byte, so arrays of more than 255 bits
            // wrap around.
            return SendMulti(RegisterToString.SetMultiCoil(coil, addr, offset, value), (byte)value.Length);
        }

        private RspState WriteBooleanValue(DiscreteOutputCoil coil, byte addr, int offset, bool value)
        {
            // A single coil write is echoed, so Send compares the echo with the request.
            return Send(RegisterToString.SetSingleCoil(coil, addr, offset, value));
        }

        private RspState WriteDateTimeValue(AnalogOutputRegister register, byte addr, int offset,
            DateTime timestamp)
        {
            // Eight registers are expected in the write reply for a timestamp.
            return SendMulti(RegisterToString.SetMultiRegister(register, addr, offset, timestamp), 8);
        }

        private RspState WriteUIntValues(AnalogOutputRegister register, byte addr, int offset, List<uint> values)
        {
            // The quantity check is fixed at 16 whatever the list length, so a list encoding a
            // different register count gets InvalidChecksum even when the CRC is good.
            return SendMulti(RegisterToString.SetMultiRegister(register, addr, offset, values), 16);
        }

        private RspState WriteShortValues(AnalogOutputRegister register, byte addr, int offset,
            List<short> values)
        {
            // Same fixed quantity of 16 as WriteUIntValues.
            return SendMulti(RegisterToString.SetMultiRegister(register, addr, offset, values), 16);
        }

        private RspState WriteLogModeValue(AnalogOutputRegister register, byte addr, int offset,
            DeviceLogMode value)
        {
            // The enum's underlying number is sent as the register value.
            return Send(RegisterToString.SetSingleRegister(register, addr, offset, (Int32)value));
        }

        private RspState WriteOutputByteValue(AnalogOutputRegister register, byte addr, int offset,
            byte value)
        {
            // A byte widens to 0..255, so the register's high byte comes from the encoder, not the
            // caller.
            return Send(RegisterToString.SetSingleRegister(register, addr, offset, (Int32)value));
        }

        private RspState WriteShortValue(AnalogOutputRegister register, byte addr, int offset,
            short value)
        {
            // The sign is kept in the Int32: -1 stays -1, and how it maps to 16 bits is left to
            // SetSingleRegister.
            return Send(RegisterToString.SetSingleRegister(register, addr, offset, (Int32)value));
        }

        private RspState WriteUShortValue(AnalogOutputRegister register, byte addr, int offset,
            ushort value)
        {
            // A ushort widens without sign, so 65535 reaches SetSingleRegister as 65535 and not
            // -1. The LogIntervalValue entry also calls this method.
            return Send(RegisterToString.SetSingleRegister(register, addr, offset, (Int32)value));
        }
        #endregion
    }
}
