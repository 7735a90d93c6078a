/*
 * The device models the info box has pictures for, each with the footprint (DeviceType) that
 * EnumLookup gives its model name: FTOEM, FTMS, FTOEMPLUS, FTT2 and FTM2.
 */
using Belsator.Enums;

namespace Belsator.Views
{
    internal static class FoTEM_A
    {
        public static DeviceType FootprintType => DeviceType.OEM;
    }

    internal static class FoTEM_S
    {
        public static DeviceType FootprintType => DeviceType.MODULE;
    }

    internal static class FoTEM_B
    {
        public static DeviceType FootprintType => DeviceType.COMPACT;
    }

    internal static class FotT2
    {
        public static DeviceType FootprintType => DeviceType.TRAFO;
    }

    internal static class FotMini2
    {
        public static DeviceType FootprintType => DeviceType.MINI;
    }
}
