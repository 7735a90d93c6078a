/*
 * Supplies the handler tables for the second protocol version in the same shape as the first, so
 * code holding a ModbusMapBase uses either version alike. The constructor binds each address of
 * the V2 enums to a method of the injected IRegisterDelegates and stores six fixed tables behind
 * get-only properties. Address sets and handler types differ from the first version in several
 * areas. Code that casts a stored Delegate must follow this map's types rather than the first
 * version's.
 */
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Belsator.Device.Models.Modbus
{
    public class ModbusMapV2 : ModbusMapBase
    {
        /// <summary>
        /// All delegates target rd, so the map shares that instance for its whole lifetime; an
        /// address listed twice in any initializer makes Add throw ArgumentException during
        /// construction.
        /// </summary>
        public ModbusMapV2(IRegisterDelegates rd)
        {
            // Keys are V2 enum members, and boxed enums are equal only when type and value both
            // match, so a first-version member never finds an entry here. Compared with the first
            // version, this area adds ADDR_POSITION_CHINF and ADDR_SLOPE_STATUS, and
            // ADDR_DIO_MISC_IR moves to the discrete inputs.
            ReadAnalogInputRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { AnalogInputRegisterV2.ADDR_SIG0_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV2.ADDR_SIG1_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV2.ADDR_WHMUX_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV2.ADDR_POSITION_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV2.ADDR_SLOPE_STATUS, new ReadInputByteValueDel(rd.ReadInputByteValue) },
            });

            // Addresses and handler types match the first version's holding register read table
            // entry for entry. ADDR_LOG_INTERVAL has no read handler here either. ADDR_SPEED, both
            // calibration addresses and ADDR_LOG_CONFIG read through a different delegate type
            // than they are written with.
            ReadAnalogOutputHoldingRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { AnalogOutputRegisterV2.ADDR_REQUEST, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV2.ADDR_ACTIVE_CHANNELS, new ReadOutputByteValueDel(rd.ReadOutputByteValue) },
                { AnalogOutputRegisterV2.ADDR_INT_TIME0, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV2.ADDR_INT_TIME1, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV2.ADDR_CYCLE_COUNT, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV2.ADDR_PAUSE, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV2.ADDR_SPEED, new ReadOutputUShortValuesDel(rd.ReadOutputUShortValues) },
                { AnalogOutputRegisterV2.ADDR_CALIBRATION_EDGE_A, new ReadCalibPointEdgeValuesDel(rd.ReadCalibPointEdgeValues) },
                { AnalogOutputRegisterV2.ADDR_CALIBRATION_TEMP_A, new ReadCalibPointTempValuesDel(rd.ReadCalibPointTempValues) },
                { AnalogOutputRegisterV2.ADDR_DIO_MISC_MUX0, new ReadOutputByteValueDel(rd.ReadOutputByteValue) },
                { AnalogOutputRegisterV2.ADDR_DIO_MISC_MUX1, new ReadOutputByteValueDel(rd.ReadOutputByteValue) },
                { AnalogOutputRegisterV2.ADDR_DIO_DAC, new ReadOutputUShortValueDel(rd.ReadOutputUShortValue) },
                { AnalogOutputRegisterV2.ADDR_DATETIME, new ReadDateTimeValueDel(rd.ReadDateTimeValue) },
                { AnalogOutputRegisterV2.ADDR_LOG_CONFIG, new ReadLogConfigValueDel(rd.ReadLogConfigValue) },
            });

            // ADDR_ALARM reads through ReadRelayLogicValue and ADDR_DAC_PROP through
            // ReadAnalogOutputTypeValue. ADDR_LOCK is a single boolean here rather than a bit
            // array, and there are no ADDR_SIGNAL_MUX or ADDR_CYCLE_COUNT_RESET entries. A cast to
            // the first version's coil handler type therefore throws for ADDR_LOCK.
            ReadDiscreteOutputCoils = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { DiscreteOutputCoilV2.ADDR_CALIBRATION_SELECT, new ReadOutputBitArrayValueDel(rd.ReadOutputBitArrayValue) },
                { DiscreteOutputCoilV2.ADDR_LOG0, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_LOG1, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_RUN_CONTINUOUS, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_ALARM, new ReadRelayLogicValueDel(rd.ReadRelayLogicValue) },
                { DiscreteOutputCoilV2.ADDR_CH_GEN, new ReadOutputBitArrayValueDel(rd.ReadOutputBitArrayValue) },
                { DiscreteOutputCoilV2.ADDR_LOCK, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_DAC_PROP, new ReadAnalogOutputTypeValueDel(rd.ReadAnalogOutputTypeValue) },
            });

            // Both discrete inputs are read as bit arrays: ADDR_STATUS, which the first version
            // read as one boolean, and ADDR_DIO_MISC_IR, which the first version read as a byte
            // from an input register.
            ReadDiscreteInputCoils = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { DiscreteInputCoilV2.ADDR_STATUS, new ReadInputBitArrayValueDel(rd.ReadInputBitArrayValue) },
                { DiscreteInputCoilV2.ADDR_DIO_MISC_IR, new ReadInputBitArrayValueDel(rd.ReadInputBitArrayValue) },
            });

            // Covers every address of the read table plus ADDR_LOG_INTERVAL. That address's
            // WriteLogIntervalValueDel wraps the same rd.WriteUShortValue used for ADDR_SPEED and
            // ADDR_DIO_DAC, but it must still be invoked as WriteLogIntervalValueDel.
            WriteAnalogOutputHoldingRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { AnalogOutputRegisterV2.ADDR_REQUEST, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV2.ADDR_ACTIVE_CHANNELS, new WriteOutputByteValueDel(rd.WriteOutputByteValue) },
                { AnalogOutputRegisterV2.ADDR_INT_TIME0, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV2.ADDR_INT_TIME1, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV2.ADDR_CYCLE_COUNT, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV2.ADDR_PAUSE, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV2.ADDR_SPEED, new WriteUShortValueDel(rd.WriteUShortValue) },
                { AnalogOutputRegisterV2.ADDR_CALIBRATION_EDGE_A, new WriteUShortValuesDel(rd.WriteUShortValues) },
                { AnalogOutputRegisterV2.ADDR_CALIBRATION_TEMP_A, new WriteShortValuesDel(rd.WriteShortValues) },
                { AnalogOutputRegisterV2.ADDR_DIO_MISC_MUX0, new WriteOutputByteValueDel(rd.WriteOutputByteValue) },
                { AnalogOutputRegisterV2.ADDR_DIO_MISC_MUX1, new WriteOutputByteValueDel(rd.WriteOutputByteValue) },
                { AnalogOutputRegisterV2.ADDR_DIO_DAC, new WriteUShortValueDel(rd.WriteUShortValue) },
                { AnalogOutputRegisterV2.ADDR_DATETIME, new WriteDateTimeValueDel(rd.WriteDateTimeValue) },
                { AnalogOutputRegisterV2.ADDR_LOG_CONFIG, new WriteLogModeValueDel(rd.WriteLogModeValue) },
                { AnalogOutputRegisterV2.ADDR_LOG_INTERVAL, new WriteLogIntervalValueDel(rd.WriteUShortValue) },
            });

            // Covers the same eight coil addresses as the read coil table. Each one has the
            // matching relay-logic, analog-output-type, boolean or bit-array writer, so every
            // readable coil is writable through its paired handler type.
            WriteDiscreteOutputCoils = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { DiscreteOutputCoilV2.ADDR_CALIBRATION_SELECT, new WriteBitArrayValueDel(rd.WriteBitArrayValue) },
                { DiscreteOutputCoilV2.ADDR_LOG0, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_LOG1, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_RUN_CONTINUOUS, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_ALARM, new WriteRelayLogicValueDel(rd.WriteRelayLogicValue) },
                { DiscreteOutputCoilV2.ADDR_CH_GEN, new WriteBitArrayValueDel(rd.WriteBitArrayValue) },
                { DiscreteOutputCoilV2.ADDR_LOCK, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV2.ADDR_DAC_PROP, new WriteAnalogOutputTypeValueDel(rd.WriteAnalogOutputTypeValue) },
            });
        }

        #region Properties (7)
        /// <summary>
        /// Assigned only in the constructor; a get-only auto-property cannot be reassigned and
        /// ReadOnlyDictionary exposes no mutating members, so the tables stay fixed for the map's
        /// lifetime.
        /// </summary>
        public override ReadOnlyDictionary<Enum, Delegate> ReadAnalogInputRegister { get; }

        public override ReadOnlyDictionary<Enum, Delegate> ReadAnalogOutputHoldingRegister { get; }

        public override ReadOnlyDictionary<Enum, Delegate> ReadDiscreteInputCoils { get; }

        public override ReadOnlyDictionary<Enum, Delegate> ReadDiscreteOutputCoils { get; }

        public override ReadOnlyDictionary<Enum, Delegate> WriteAnalogOutputHoldingRegister { get; }

        public override ReadOnlyDictionary<Enum, Delegate> WriteDiscreteOutputCoils { get; }
        public override ReadOnlyDictionary<Enum, Delegate> ModbusDeviceRegister { get; }
        #endregion Properties
    }
}
