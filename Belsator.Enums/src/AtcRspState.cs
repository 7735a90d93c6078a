/*
 * Outcomes of ATC exchanges, which AtcRspStateToString turns into text.
 */
namespace Belsator.Enums
{
    public enum AtcRspState
    {
        AckOK,
        AckErr,
        ChSumErr,
        DataOK,
        DataErr,
        Timeout,
        InvOp,
        Nothing,
        RecMemOverfl,
        RspOK
    }
}
