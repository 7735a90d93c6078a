/*
 * The register readers and writers of the Modbus connection that the register maps point to.
 */
using Belsator.Enums;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Belsator.Interfaces
{
    /// <summary>
    /// Every member reports success or failure as an RspState and returns its result through an out
    /// parameter, so a caller checks the state before using the value.
    /// </summary>
    public interface IRegisterDelegates
    {
        /// <summary>
        /// Register readers take the slave address, a data address with an offset, and a length,
        /// and return one decoded value, here an AnalogOutputType.
        /// </summary>
        RspState ReadAnalogOutputTypeValue(byte slaveAddr, int dataAddr, int offset, int length, out AnalogOutputType value);
        /// <summary>
        /// A calibration table is read in two calls, one for edges as uint values and one for
        /// temperatures as short values.
        /// </summary>
        RspState ReadCalibPointEdgeValues(byte slaveAddr, int dataAddr, int offset, int length, out List<uint> values);
        RspState ReadCalibPointTempValues(byte slaveAddr, int dataAddr, int offset, int length, out List<short> values);
        RspState ReadDateTimeValue(byte slaveAddr, int dataAddr, int offset, int length, out DateTime value);
        /// <summary>
        /// The Input and Output readers for bit arrays, booleans and bytes share one signature, so
        /// only the method a register map points to tells them apart.
        /// </summary>
        RspState ReadInputBitArrayValue(byte slaveAddr, int dataAddr, int offset, int length, out BitArray value);
        RspState ReadInputBooleanValue(byte slaveAddr, int dataAddr, int offset, int length, out bool value);
        RspState ReadInputByteValue(byte slaveAddr, int dataAddr, int offset, int length, out byte value);
        RspState ReadLogConfigValue(byte slaveAddr, int dataAddr, int offset, int length, out ILogConfig value);
        /// <summary>
        /// Returns the reading together with the module's new-value flag, so a caller can tell
        /// whether it is a new reading.
        /// </summary>
        RspState ReadNewShortValue(byte slaveAddr, int dataAddr, int offset, int length, out INewValue<short> value);
        RspState ReadOutputBitArrayValue(byte slaveAddr, int dataAddr, int offset, int length, out BitArray value);
        RspState ReadOutputBooleanValue(byte slaveAddr, int dataAddr, int offset, int length, out bool value);
        RspState ReadOutputByteValue(byte slaveAddr, int dataAddr, int offset, int length, out byte value);
        RspState ReadOutputUShortValue(byte slaveAddr, int dataAddr, int offset, int length, out ushort value);
        RspState ReadOutputUShortValues(byte slaveAddr, int dataAddr, int offset, int length, out List<ushort> values);
        RspState ReadRelayLogicValue(byte slaveAddr, int dataAddr, int offset, int length, out IRelayLogic value);
        RspState ReadShortValue(byte slaveAddr, int dataAddr, int offset, int length, out short value);
        /// <summary>
        /// Entries in this list are nullable, unlike the plain shorts that WriteShortValues
        /// accepts.
        /// </summary>
        RspState ReadShortValues(byte slaveAddr, int dataAddr, int offset, int length, out List<short?> values);
        /// <summary>
        /// String readers select an object by a device code and an object id instead of a data
        /// address, so they take no offset or length.
        /// </summary>
        RspState ReadStringValue(byte slaveAddr, byte readDeviceCode, byte objectID, out string value);
        RspState ReadStringValues(byte slaveAddr, byte readDeviceCode, byte objectID, out List<string> values);

        /// <summary>
        /// Writers take no length, so the size written follows from the value or list passed in.
        /// </summary>
        RspState WriteAnalogOutputTypeValue(byte slaveAddr, int dataAddr, int offset, AnalogOutputType value);
        RspState WriteBitArrayValue(byte slaveAddr, int dataAddr, int offset, BitArray value);
        RspState WriteBooleanValue(byte slaveAddr, int dataAddr, int offset, bool value);
        RspState WriteDateTimeValue(byte slaveAddr, int dataAddr, int offset, DateTime timestamp);
        RspState WriteLogModeValue(byte slaveAddr, int dataAddr, int offset, DeviceLogMode value);
        RspState WriteOutputByteValue(byte slaveAddr, int dataAddr, int offset, byte value);
        RspState WriteRelayLogicValue(byte slaveAddr, int dataAddr, int offset, IRelayLogic value);
        RspState WriteShortValue(byte slaveAddr, int dataAddr, int offset, short value);
        RspState WriteShortValues(byte slaveAddr, int dataAddr, int offset, List<short> values);
        RspState WriteUShortValue(byte slaveAddr, int dataAddr, int offset, ushort value);
        RspState WriteUShortValues(byte slaveAddr, int dataAddr, int offset, List<ushort> values);
    }
}
