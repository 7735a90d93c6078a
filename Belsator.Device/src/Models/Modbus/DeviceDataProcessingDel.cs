/*
 * Delegate signatures for reading and writing device values. Every read returns an RspState and
 * hands the value back through an out parameter; register reads take a slave address, data
 * address, offset and length. Register writes take the same addressing minus the length, and pass
 * the value in directly. String reads are addressed by a read device code and an object ID instead
 * of a register range. Each delegate type is distinct, so a handler must be bound to the exact
 * type a caller expects.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System.Collections;
using System.Collections.Generic;

namespace Belsator.Device.Models.Modbus
{
    /// <summary>
    /// Definiert Delegate-Methoden für das Datenhandling zwischen Treiber und Modul
    /// Diese Delegaten stellen eine Spezialisierung auf die Kommunikation im Projekt bereit
    /// Diese Datei wurde keiner Klasse zugewiesen,
    /// da sie zum Basisset der Communication gehört und daher unabhängig vom Project bleiben soll
    /// </summary>
    public delegate RspState ReadAnalogOutputTypeValueDel   (byte slaveAddr, int dataAddr, int offset, int length, out AnalogOutputType value);
    /// <summary>
    /// Edge values come back as unsigned 32-bit numbers, while the temperature points below use
    /// signed 16-bit numbers.
    /// </summary>
    public delegate RspState ReadCalibPointEdgeValuesDel    (byte slaveAddr, int dataAddr, int offset, int length, out List<uint> value);
    public delegate RspState ReadCalibPointTempValuesDel    (byte slaveAddr, int dataAddr, int offset, int length, out List<short> value);
    /// <summary>
    /// C# requires an out parameter to be assigned on every normal return, so a value is present
    /// even when the returned RspState does not report success.
    /// </summary>
    public delegate RspState ReadDateTimeValueDel           (byte slaveAddr, int dataAddr, int offset, int length, out System.DateTime value);
    /// <summary>
    /// This has the same signature as ReadOutputBitArrayValueDel, but C# does not convert between
    /// distinct delegate types, so input and output handlers cannot be swapped by assignment.
    /// </summary>
    public delegate RspState ReadInputBitArrayValueDel      (byte slaveAddr, int dataAddr, int offset, int length, out BitArray value);
    public delegate RspState ReadInputBooleanValueDel       (byte slaveAddr, int dataAddr, int offset, int length, out bool value);
    public delegate RspState ReadInputByteValueDel          (byte slaveAddr, int dataAddr, int offset, int length, out byte value);
    public delegate RspState ReadInputUShortValueDel        (byte slaveAddr, int dataAddr, int offset, int length, out ushort value);
    public delegate RspState ReadInputUShortValuesDel       (byte slaveAddr, int dataAddr, int offset, int length, out List<ushort> values);
    public delegate RspState ReadIntValueDel                (byte slaveAddr, int dataAddr, int offset, int length, out int value);
    public delegate RspState ReadLogConfigValueDel          (byte slaveAddr, int dataAddr, int offset, int length, out ILogConfig value);
    /// <summary>
    /// The value is wrapped in INewValue&lt;short&gt; rather than returned as a plain short.
    /// </summary>
    public delegate RspState ReadNewShortValueDel           (byte slaveAddr, int dataAddr, int offset, int length, out INewValue<short> value);
    public delegate RspState ReadOutputBitArrayValueDel     (byte slaveAddr, int dataAddr, int offset, int length, out BitArray value);
    public delegate RspState ReadOutputBooleanValueDel      (byte slaveAddr, int dataAddr, int offset, int length, out bool value);
    public delegate RspState ReadOutputByteValueDel         (byte slaveAddr, int dataAddr, int offset, int length, out byte value);
    public delegate RspState ReadOutputUShortValueDel       (byte slaveAddr, int dataAddr, int offset, int length, out ushort value);
    public delegate RspState ReadOutputUShortValuesDel      (byte slaveAddr, int dataAddr, int offset, int length, out List<ushort> values);
    public delegate RspState ReadRelayLogicValueDel         (byte slaveAddr, int dataAddr, int offset, int length, out IRelayLogic value);
    public delegate RspState ReadShortValueDel              (byte slaveAddr, int dataAddr, int offset, int length, out short value);
    /// <summary>
    /// The list elements are nullable, so single entries can be missing while the rest of the list
    /// is still returned, unlike ReadCalibPointTempValuesDel.
    /// </summary>
    public delegate RspState ReadShortValuesDel             (byte slaveAddr, int dataAddr, int offset, int length, out List<short?> values);
    /// <summary>
    /// Strings are selected by read device code and object ID, in the manner of a Modbus device
    /// identification request, rather than by data address, offset and length.
    /// </summary>
    public delegate RspState ReadStringValueDel             (byte slaveAddr, byte readDeviceCode, byte objectID, out string value);
    public delegate RspState ReadStringValuesDel            (byte slaveAddr, byte readDeviceCode, byte objectID, out List<string> values);
    public delegate RspState ReadUIntValueDel               (byte slaveAddr, int dataAddr, int offset, int length, out uint value);
    /// <summary>
    /// Write delegates carry no length parameter, so the size written follows from the value's
    /// type.
    /// </summary>
    public delegate RspState WriteAnalogOutputTypeValueDel  (byte slaveAddr, int dataAddr, int offset, AnalogOutputType value);
    public delegate RspState WriteBitArrayValueDel          (byte slaveAddr, int dataAddr, int offset, BitArray value);
    public delegate RspState WriteBooleanValueDel           (byte slaveAddr, int dataAddr, int offset, bool value);
    public delegate RspState WriteDateTimeValueDel          (byte slaveAddr, int dataAddr, int offset, System.DateTime value);
    /// <summary>
    /// The log interval is written as a raw ushort, while the log mode below uses the DeviceLogMode
    /// enum.
    /// </summary>
    public delegate RspState WriteLogIntervalValueDel       (byte slaveAddr, int dataAddr, int offset, ushort value);
    public delegate RspState WriteLogModeValueDel           (byte slaveAddr, int dataAddr, int offset, DeviceLogMode value);
    public delegate RspState WriteOutputByteValueDel        (byte slaveAddr, int dataAddr, int offset, byte value);
    public delegate RspState WriteRelayLogicValueDel        (byte slaveAddr, int dataAddr, int offset, IRelayLogic value);
    public delegate RspState WriteShortValueDel             (byte slaveAddr, int dataAddr, int offset, short value);
    /// <summary>
    /// The write takes non-nullable shorts, so a list read through ReadShortValuesDel must have its
    /// null entries resolved before it can be written back.
    /// </summary>
    public delegate RspState WriteShortValuesDel            (byte slaveAddr, int dataAddr, int offset, List<short> values);
    public delegate RspState WriteUShortValueDel            (byte slaveAddr, int dataAddr, int offset, ushort value);
    public delegate RspState WriteUShortValuesDel           (byte slaveAddr, int dataAddr, int offset, List<ushort> values);
}
