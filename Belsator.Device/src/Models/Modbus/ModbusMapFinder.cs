/*
 * Builds the register tables for the simpler device variant, mapping a few registers to read
 * delegates taken from the object passed in. Each method is cast to its specific delegate type
 * before it is stored as Delegate, which fixes the signature later used by DynamicInvoke. Every
 * table is a ReadOnlyDictionary, so the mapping cannot change after construction. Only reads are
 * mapped: two input registers read as bytes, three holding registers, and four device
 * identification entries.
 */
using System;
using System.Collections.Generic;
using Belsator.Enums.Communication;
using Belsator.Interfaces;
using Belsator.Utilities;
using System.Collections.ObjectModel;

namespace Belsator.Device.Models.Modbus
{
    public class ModbusMapFinder : ModbusMapBase
    {
        public ModbusMapFinder(IRegisterDelegates rd)
        {
            // Both input registers use the same byte reader, and the register number passed at
            // call time tells them apart.
            ReadAnalogInputRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>
            {
                { AnalogInputRegisterBase.Temperature , (ReadInputByteValueDel)(rd.ReadInputByteValue)},
                { AnalogInputRegisterBase.BusAddress , (ReadInputByteValueDel)(rd.ReadInputByteValue)}
            });

            ReadAnalogOutputHoldingRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>
            {
                { AnalogOutputRegisterBase.SwitchOnAnalog, (ReadShortValueDel)(rd.ReadShortValue) },
                { AnalogOutputRegisterBase.SwitchOnRelay, (ReadShortValueDel)(rd.ReadShortValue) },
                { AnalogOutputRegisterBase.LogConfig , (ReadLogConfigValueDel)(rd.ReadLogConfigValue)}
            });

            // Two identification entries read several strings; ProductCode, which ModbusFinder
            // reads every text through, and Running read a single string.
            ModbusDeviceRegister = new ReadOnlyDictionary<Enum, Delegate>(new Dictionary<Enum, Delegate>
            {
                { DeviceIdentification.FirmwareText, (ReadStringValuesDel)(rd.ReadStringValues) },
                { DeviceIdentification.ProductCode, (ReadStringValueDel)(rd.ReadStringValue) },
                { DeviceIdentification.MinorRevision, (ReadStringValuesDel)(rd.ReadStringValues) },
                { DeviceIdentification.Running, (ReadStringValueDel)(rd.ReadStringValue) }
             });
        }

        public override ReadOnlyDictionary<Enum, Delegate> ReadAnalogInputRegister { get; }
        public override ReadOnlyDictionary<Enum, Delegate> ReadAnalogOutputHoldingRegister  { get; }
        /// <summary>
        /// These four get-only properties are never assigned in the constructor, so they are null
        /// for this map.
        /// </summary>
        public override ReadOnlyDictionary<Enum, Delegate> ReadDiscreteInputCoils { get; }
        public override ReadOnlyDictionary<Enum, Delegate> ReadDiscreteOutputCoils { get; }
        public override ReadOnlyDictionary<Enum, Delegate> WriteAnalogOutputHoldingRegister { get; }
        public override ReadOnlyDictionary<Enum, Delegate> WriteDiscreteOutputCoils { get; }
        public override ReadOnlyDictionary<Enum, Delegate> ModbusDeviceRegister { get; }
    }
}
