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
        BroadcastCmd, // only for modbus
        UnSupportedCommand,
        BadCommandType,
        NoDevice,
        WriteAbort,
        NoIdea,
        Exception,
        OperationFailed,
        CRCError,
        EndOfData,

        // One outcome, several names: the protocol classes set and their callers test success
        // (write acknowledged, read answered and parsed) under these names.
        Ok = AckOK, OK = AckOK, Ack = AckOK, ACK = AckOK, Success = AckOK, Succes = AckOK,
        Value = AckOK, Valid = AckOK, DataDone = AckOK, RspOK = AckOK, RspWriteOK = AckOK,
        OKNoNewValue = AckOK, OKNewValue = AckOK, Response = AckOK, TRUE = AckOK, READ = AckOK,
        Read = AckOK, None = AckOK, NoError = AckOK, AnswerOk = AckOK, AnswerData = AckOK,
        Specification = AckOK, Accepted_MustNotRevert = AckOK,

        // the same failure under the names of the ASCII and Modbus classes
        ReqTimeout = Timeout, TimeoutError = Timeout,
        Failure = UnSupportedCommand, Invalid = UnSupportedCommand, InvalidValue = UnSupportedCommand,
        InputRejected = UnSupportedCommand,
        CreatingCommandFailed = BadCommandType,
        WriteError = WriteAbort
    }
}
