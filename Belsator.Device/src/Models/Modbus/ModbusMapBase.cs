/*
 * Declares the six read and write tables, plus ModbusDeviceRegister, that each protocol version
 * supplies, each mapping an address enum member to an untyped Delegate. Code holding a
 * ModbusMapBase reaches either version's handlers through these properties alone.
 */
using System;
using System.Collections.ObjectModel;

namespace Belsator.Device.Models.Modbus
{
    public abstract class ModbusMapBase
    {
        #region Abstract Properties (7)

        public abstract ReadOnlyDictionary<Enum, Delegate> ReadAnalogInputRegister { get; }

        public abstract ReadOnlyDictionary<Enum, Delegate> ReadAnalogOutputHoldingRegister { get; }

        public abstract ReadOnlyDictionary<Enum, Delegate> ReadDiscreteInputCoils { get; }

        public abstract ReadOnlyDictionary<Enum, Delegate> ReadDiscreteOutputCoils { get; }

        public abstract ReadOnlyDictionary<Enum, Delegate> WriteAnalogOutputHoldingRegister { get; }

        public abstract ReadOnlyDictionary<Enum, Delegate> WriteDiscreteOutputCoils { get; }

        public abstract ReadOnlyDictionary<Enum, Delegate> ModbusDeviceRegister { get; }

        #endregion Abstract Properties
    }
}
