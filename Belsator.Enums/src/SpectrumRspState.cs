/*
 * Results of a spectrum read. OK is 0, and the other members name errors.
 */
namespace Belsator.Enums
{
    public enum SpectrumRspState
    {
        OK,
        DebugFlagReadError,
        DebugFlagSetError,
        SpectrumWaitError,
        SpectrumReadError,
        ChannelReadError
    }
}
