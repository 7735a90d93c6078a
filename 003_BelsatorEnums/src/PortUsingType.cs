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
        RefThermometer
    }
}
