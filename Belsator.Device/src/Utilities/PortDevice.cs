/*
 * Describes what is attached to each port. PortDeviceBase holds the port name and how the port is
 * used; PortSingleDevice adds vendor and model for one instrument or calibrator; PortMultiDevice
 * lists several addressed modules behind one port. Each subclass subscribes to its device's
 * PortUpdated event and re-raises it through PortDeviceBase.PortUpdated. Equality by port name and
 * use type lets ObservableDictionary tell placeholders apart from configured entries.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;

namespace Belsator.Device.Utilities
{
    public class PortSingleDevice : PortDeviceBase
    {
        #region Constructors

        /// <summary>
        /// Used for a target at module address 0, with the model taken from the target's module
        /// name.
        /// </summary>
        public PortSingleDevice(ITarget ct) : base(ct.PortName, PortUsingType.Single)
        {
            this.Vendor = "LANTEZA Dalvino";
            Model = ct.ModuleName;
            ct.PortUpdated += this.OnPortUpdated;
        }

        public PortSingleDevice(IJofraDti jd) : base(jd.PortName, PortUsingType.Jofra)
        {
            this.Vendor = jd.Vendor;
            Model = jd.Model;
            jd.PortUpdated += this.OnPortUpdated;
        }

        public PortSingleDevice(ICalibrator ic) : base(ic.PortName, PortUsingType.Calibrator)
        {
            Vendor = "Jofra";
            Model = ic.ModelName;
            ic.PortUpdated += this.OnPortUpdated;
        }

        #endregion Constructors
        #region Properties

        public string Model { get; }
        public string Vendor { get; }

        #endregion Properties
    }

    public class PortDeviceBase
    {
        #region Constructors
        public PortDeviceBase(string portName)
        {
            Type = PortUsingType.NotUsed;
            SerialPort = portName;
        }

        public PortDeviceBase(string portName, PortUsingType type)
        {
            Type = type;
            SerialPort = portName;
        }

        /// <summary>
        /// Ethernet maps to MultiEth, Modbus to Modbus, and every other ComType maps to MultiCom,
        /// so the searches and the single-module dialog tell an ASCII bus from a Modbus bus.
        /// </summary>
        public PortDeviceBase(string portName, ComType comType)
        {
            Type = (comType == ComType.Ethernet) ? PortUsingType.MultiEth : (comType == ComType.Modbus) ? PortUsingType.Modbus : PortUsingType.MultiCom;
            SerialPort = portName;
        }

        #endregion Constructors

        #region Events

        public event EventHandler<ISerialPortState> PortUpdated;

        #endregion Events

        #region Properties

        public string SerialPort { get; }
        public PortUsingType Type { get; }

        #endregion Properties

        /// <summary>
        /// Handlers receive the port's use type as sender, not the original source, along with the
        /// unchanged state.
        /// </summary>
        public void OnPortUpdated(object sender, ISerialPortState e)
        {
            PortUpdated?.Invoke(Type, e);
        }

        /// <summary>
        /// Two entries for the same port are equal only if their use types also match, so a
        /// placeholder and a configured device for one port are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return obj is PortDeviceBase b && this.SerialPort == b.SerialPort && this.Type == b.Type;
        }

        /// <summary>
        /// The hash mixes the same two fields as Equals, so equal entries hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hash = -773715289;

                hash = hash * -1521134295 + (SerialPort != null ? SerialPort.GetHashCode() : 0);
                hash = hash * -1521134295 + Type.GetHashCode();

                return hash;
            }
        }
    }

    public class PortDeviceItem
    {
        public PortDeviceItem(byte modulAdress, string modulName, byte modulNumber)
        {
            Adress = modulAdress;
            Name = modulName;
            Number = modulNumber;
        }

        public byte Adress { get; }
        public string Name { get; }
        public byte Number { get; }

        /// <summary>
        /// Example: address 10, name "Probe" and number 2 give "A0A: Probe M2"; number 0 drops the
        /// module suffix.
        /// </summary>
        public override string ToString()
        {
            if (Number > 0)
            {
                return $"A{Adress:X2}: {Name} M{Number:D1}";
            }
            else
            {
                return $"A{Adress:X2}: {Name}";
            }
        }
    }

    public class PortMultiDevice : PortDeviceBase
    {
        #region Constructors

        /// <summary>
        /// Starts the module list with the first target found on the port.
        /// </summary>
        public PortMultiDevice(ITarget ct, ComType comType) : base(ct.PortName, comType)
        {
            this.Vendor = "LANTEZA Dalvino";
            Devices = new System.Collections.Generic.List<PortDeviceItem>() { new PortDeviceItem(ct.ModuleAddress, ct.ModuleName, ct.ModuleNumber) };
            ct.PortUpdated += this.OnPortUpdated;
        }

        #endregion Constructors
        #region Events

        public event EventHandler DeviceAdded;

        #endregion Events

        #region Properties

        public System.Collections.Generic.List<PortDeviceItem> Devices { get; }

        public string Vendor { get; }

        #endregion Properties
        #region Methods

        /// <summary>
        /// Nothing checks whether the module is already listed; each call adds an item, another
        /// PortUpdated subscription and a DeviceAdded event.
        /// </summary>
        public void Add(ITarget ct)
        {
            Devices.Add(new PortDeviceItem(ct.ModuleAddress, ct.ModuleName, ct.ModuleNumber));
            ct.PortUpdated += this.OnPortUpdated;
            OnDeviceAdded(this, EventArgs.Empty);
        }

        public void OnDeviceAdded(object sender, EventArgs e)
        {
            DeviceAdded?.Invoke(sender, e);
        }

        #endregion Methods
    }
}
