/*
 * CCD sensor models, each a single bit (0x100, 0x200, 0x400), with a matching description.
 */
using System.ComponentModel;

namespace Belsator.Enums
{
    public enum CcdType
    {
        [Description("S8378")]
        S8378 = 0x100,
        [Description("S9227")]
        S9227 = 0x200,
        [Description("S9226")]
        S9226 = 0x400,

        // HardwareConfiguration: default 256 pixels, bit 11 (old layout) 1024, bit 12 / bit 15 512
        [Description("S8378")] NoType = S8378,
        [Description("S9227")] HighRes = S9227,
        [Description("S9226")] HardLine = S9226
    }
}
