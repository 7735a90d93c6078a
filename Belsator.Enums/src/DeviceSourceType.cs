/*
 * Where device data comes from: none, a Belsator device, or a file.
 */
namespace Belsator.Enums
{
    public enum DeviceSourceType
    {
        None,
        Belsator,
        File
    }
}
