/*
 * Device response outcomes. RspStateToString returns empty text for InvalidInp, Error and
 * Canceled.
 */
namespace Belsator.Enums
{
    public enum RspState
    {
        Nothing,
        InvalidInp,
        AckOK,
        AckErr,
        DataOK,
        DataErr,
        Timeout,
        InvOp,
        Error,
        Canceled,
        BroadcastCmd // only for modbus
    }
}
