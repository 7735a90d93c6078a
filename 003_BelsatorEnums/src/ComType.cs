/*
 * The explicit values put None at 2 and Ascii at 0, which makes Ascii the default.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Maps the Communication-Type for COM Devices
    /// </summary>
    public enum ComType
    {
        None = 2,
        Ascii = 0,
        Modbus = 1,
        DNP3 = 3
    }
}
