/*
 * Device families. EnumLookup.ParseEnum maps model names here and falls back to UNKNOWN, which is
 * 0.
 */
namespace Belsator.Enums
{
    public enum DeviceType
    {
        UNKNOWN,
        OEM,
        MODULE,
        COMPACT,
        HAND,
        TRAFO,
        TRAFO2,
        DINRAIL,
        MINI,

        FOTACC
    }
}
