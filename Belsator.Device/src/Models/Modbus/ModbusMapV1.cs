/*
 * Builds, for the first protocol version, a fixed lookup from each register or coil address to the
 * handler that reads or writes it. Every handler is a method of the IRegisterDelegates instance
 * passed in. The constructor fills six tables, one per Modbus data area and direction, and the
 * overriding get-only properties expose them. A caller looks up an AnalogInputRegisterV1,
 * AnalogOutputRegisterV1, DiscreteOutputCoilV1 or DiscreteInputCoilV1 member. It must then invoke
 * the stored Delegate as the concrete delegate type registered for that address, because casting
 * it to any other delegate type throws InvalidCastException.
 */
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Belsator.Device.Models.Modbus
{
    public class ModbusMapV1 : ModbusMapBase
    {
        /// <summary>
        /// Each entry binds its delegate to rd, so the map keeps rd alive and every call runs
        /// against that one instance. A null rd makes the first delegate creation throw before any
        /// table is assigned.
        /// </summary>
        public ModbusMapV1(IRegisterDelegates rd)
        {
            // Keys are boxed enum members, and boxed enums are equal only when both type and value
            // match, so a member of another enum type with the same number is never found here.
            // The collection initializer calls Add, so listing an address twice throws
            // ArgumentException while the map is built. Modbus input registers are read-only,
            // which is why this area has no write table.
            ReadAnalogInputRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { AnalogInputRegisterV1.ADDR_SIG0_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV1.ADDR_SIG1_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV1.ADDR_WHMUX_CHINF, new ReadShortValuesDel(rd.ReadShortValues) },
                { AnalogInputRegisterV1.ADDR_SIG0_ENDST, new ReadNewShortValueDel(rd.ReadNewShortValue) },
                { AnalogInputRegisterV1.ADDR_DIO_MISC_IR, new ReadInputByteValueDel(rd.ReadInputByteValue) },
            });

            // Every address here also appears in the write table, but several use a different
            // delegate type per direction. ADDR_SPEED reads through ReadOutputUShortValues but
            // writes through WriteUShortValue. The calibration addresses read through
            // ReadCalibPointEdgeValues and ReadCalibPointTempValues but write through
            // WriteUShortValues and WriteShortValues. ADDR_LOG_CONFIG reads as a log configuration
            // but writes as a log mode. A cast must match the direction being used.
            ReadAnalogOutputHoldingRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { AnalogOutputRegisterV1.ADDR_REQUEST, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV1.ADDR_ACTIVE_CHANNELS, new ReadOutputByteValueDel(rd.ReadOutputByteValue) },
                { AnalogOutputRegisterV1.ADDR_INT_TIME0, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV1.ADDR_INT_TIME1, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV1.ADDR_CYCLE_COUNT, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV1.ADDR_PAUSE, new ReadShortValueDel(rd.ReadShortValue) },
                { AnalogOutputRegisterV1.ADDR_SPEED, new ReadOutputUShortValuesDel(rd.ReadOutputUShortValues) },
                { AnalogOutputRegisterV1.ADDR_CALIBRATION_EDGE_A, new ReadCalibPointEdgeValuesDel(rd.ReadCalibPointEdgeValues) },
                { AnalogOutputRegisterV1.ADDR_CALIBRATION_TEMP_A, new ReadCalibPointTempValuesDel(rd.ReadCalibPointTempValues) },
                { AnalogOutputRegisterV1.ADDR_DIO_MISC_MUX0, new ReadOutputByteValueDel(rd.ReadOutputByteValue) },
                { AnalogOutputRegisterV1.ADDR_DIO_MISC_MUX1, new ReadOutputByteValueDel(rd.ReadOutputByteValue) },
                { AnalogOutputRegisterV1.ADDR_DIO_DAC, new ReadOutputUShortValueDel(rd.ReadOutputUShortValue) },
                { AnalogOutputRegisterV1.ADDR_DATETIME, new ReadDateTimeValueDel(rd.ReadDateTimeValue) },
                { AnalogOutputRegisterV1.ADDR_LOG_CONFIG, new ReadLogConfigValueDel(rd.ReadLogConfigValue) },
            });

            // Addresses handled as single bits map to boolean handlers, while
            // ADDR_CALIBRATION_SELECT, ADDR_CH_GEN, ADDR_SIGNAL_MUX and ADDR_LOCK map to bit-array
            // handlers; the write coil table keeps the same split, address for address.
            ReadDiscreteOutputCoils = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { DiscreteOutputCoilV1.ADDR_CALIBRATION_SELECT, new ReadOutputBitArrayValueDel(rd.ReadOutputBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_LOG0, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV1.ADDR_LOG1, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV1.ADDR_RUN_CONTINUOUS, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
                { DiscreteOutputCoilV1.ADDR_CH_GEN, new ReadOutputBitArrayValueDel(rd.ReadOutputBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_SIGNAL_MUX, new ReadOutputBitArrayValueDel(rd.ReadOutputBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_LOCK, new ReadOutputBitArrayValueDel(rd.ReadOutputBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_CYCLE_COUNT_RESET, new ReadOutputBooleanValueDel(rd.ReadOutputBooleanValue) },
            });

            // Discrete inputs are read-only in Modbus, so like the input registers they get no
            // write table; ADDR_PWR is read as a bit array and ADDR_STATUS as a single boolean.
            ReadDiscreteInputCoils = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { DiscreteInputCoilV1.ADDR_PWR, new ReadInputBitArrayValueDel(rd.ReadInputBitArrayValue) },
                { DiscreteInputCoilV1.ADDR_STATUS, new ReadInputBooleanValueDel(rd.ReadInputBooleanValue) },
            });

            // ADDR_LOG_INTERVAL is the one address that is written but not read. Its
            // WriteLogIntervalValueDel wraps the same rd.WriteUShortValue used for ADDR_SPEED and
            // ADDR_DIO_DAC, yet the stored delegate still has to be invoked as
            // WriteLogIntervalValueDel.
            WriteAnalogOutputHoldingRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { AnalogOutputRegisterV1.ADDR_REQUEST, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV1.ADDR_ACTIVE_CHANNELS, new WriteOutputByteValueDel(rd.WriteOutputByteValue) },
                { AnalogOutputRegisterV1.ADDR_INT_TIME0, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV1.ADDR_INT_TIME1, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV1.ADDR_CYCLE_COUNT, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV1.ADDR_PAUSE, new WriteShortValueDel(rd.WriteShortValue) },
                { AnalogOutputRegisterV1.ADDR_SPEED, new WriteUShortValueDel(rd.WriteUShortValue) },
                { AnalogOutputRegisterV1.ADDR_CALIBRATION_EDGE_A, new WriteUShortValuesDel(rd.WriteUShortValues) },
                { AnalogOutputRegisterV1.ADDR_CALIBRATION_TEMP_A, new WriteShortValuesDel(rd.WriteShortValues) },
                { AnalogOutputRegisterV1.ADDR_DIO_MISC_MUX0, new WriteOutputByteValueDel(rd.WriteOutputByteValue) },
                { AnalogOutputRegisterV1.ADDR_DIO_MISC_MUX1, new WriteOutputByteValueDel(rd.WriteOutputByteValue) },
                { AnalogOutputRegisterV1.ADDR_DIO_DAC, new WriteUShortValueDel(rd.WriteUShortValue) },
                { AnalogOutputRegisterV1.ADDR_DATETIME, new WriteDateTimeValueDel(rd.WriteDateTimeValue) },
                { AnalogOutputRegisterV1.ADDR_LOG_CONFIG, new WriteLogModeValueDel(rd.WriteLogModeValue) },
                { AnalogOutputRegisterV1.ADDR_LOG_INTERVAL, new WriteLogIntervalValueDel(rd.WriteUShortValue) },
            });

            // Holds exactly the eight addresses of the read coil table, so every readable coil is
            // also writable through the paired handler type.
            WriteDiscreteOutputCoils = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>() {
                { DiscreteOutputCoilV1.ADDR_CALIBRATION_SELECT, new WriteBitArrayValueDel(rd.WriteBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_LOG0, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV1.ADDR_LOG1, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV1.ADDR_RUN_CONTINUOUS, new WriteBooleanValueDel(rd.WriteBooleanValue) },
                { DiscreteOutputCoilV1.ADDR_CH_GEN, new WriteBitArrayValueDel(rd.WriteBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_SIGNAL_MUX, new WriteBitArrayValueDel(rd.WriteBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_LOCK, new WriteBitArrayValueDel(rd.WriteBitArrayValue) },
                { DiscreteOutputCoilV1.ADDR_CYCLE_COUNT_RESET, new WriteBooleanValueDel(rd.WriteBooleanValue) },
            });
        }

        #region Properties (7)
        /// <summary>
        /// Assigned only in the constructor; a get-only auto-property cannot be reassigned, and
        /// ReadOnlyDictionary offers no members that add or remove entries, so each table stays
        /// fixed for the map's lifetime.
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
