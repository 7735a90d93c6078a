/*
 * Results of an edge read. OK is 0 and so is also the default value.
 */
namespace Belsator.Enums
{
    public enum EdgesRspState
    {
        OK,
        EdgeReadError,
        TempReadError,
        IntReadError,
        ChannelError,
        Cancellation,
        Timeout
    }
}
