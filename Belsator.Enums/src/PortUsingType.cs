/*
 * What a port is created for, from a Belsator device to a reference thermometer.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Port Type for the Createing
    /// </summary>
    public enum PortUsingType
    {
        None,
        BelsatorDevice,
        AsciiBus,
        Modbus,
        Calib,
        RefThermometer,
        MultiEth,
        Winsta,
        Gateway,
        ReadBackModbus,

        // PortDeviceBase sets NotUsed, Single, MultiCom, Modbus, Jofra or Calibrator; the scans,
        // dialogs and the status strip read the same port state under these names.
        NotUsed = None, Free = None, NoReuse = None, AsciiSimple = None, Normal = None, Device = None,
        Single = BelsatorDevice, PetronicLegacy = BelsatorDevice, BelsatorHIDASCII = BelsatorDevice,
        MultiCom = AsciiBus, Ascii = AsciiBus, Optima = AsciiBus, AsciiSplitter = AsciiBus, Petronic = AsciiBus,
        BelsatorASCII = AsciiBus,
        PcbTC = Modbus, Multineric = Modbus, Sensor = Modbus, Rs485_Modbus = Modbus,
        Calibrator = Calib, Jofra = RefThermometer
    }
}
