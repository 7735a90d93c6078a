/*
 * Icon choices spaced 0x10 apart, with Agree as zero and therefore the default.
 */
namespace Belsator.Enums
{
    public enum MessageCheckBoxIcon
    {
        Agree = 0x00,
        Error = 0x10,
        Information = 0x20,
        Question = 0x30,
        Warning = 0x40,
    }
}
