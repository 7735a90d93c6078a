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
        Timeout,

        // the same results under the names of EdgesReaderModbus
        Ok = OK, Faulty = EdgeReadError, Faulty2 = TempReadError, Faulty3 = IntReadError
    }
}
