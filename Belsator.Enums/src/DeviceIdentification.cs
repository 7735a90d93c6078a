/*
 * Four identification levels whose Description holds the same number as text, e.g. GET_EXTENDED is
 * "3".
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum DeviceIdentification
    {
        [Description("1")]
        GET_BASIC = 0x1,
        [Description("2")]
        GET_REGULAR = 0x2,
        [Description("3")]
        GET_EXTENDED = 0x3,
        [Description("4")]
        GET_SPECIFIC = 0x4
    }
}
