/*
 * Result codes for device exchanges, edge reads and spectrum reads; StateToString turns RspState,
 * EdgesRspState and SpectrumRspState into display text, while AtcRspState has no text method in
 * this document.
 */
namespace Belsator.Enums {
    public enum RspState
    {
        AckOK,
        AckErr,
        DataOK,
        DataErr,
        Timeout,
        InvOp,
        Nothing,
        BroadcastCmd // only for modbus
    }

    public enum AtcRspState 
    {
        AckOK,
        AckErr,
        RspOK,
        ChSumErr,
        DataOK, 
        DataErr,
        Timeout,
        InvOp,
        Nothing,
        RecMemOverfl
    } 

    public enum EdgesRspState
    {
        OK,
        EdgeReadError,
        TempReadError,
        IntReadError,
        ChannelError
    }

    /// <summary>
    /// ChannelReadError comes first, so it is 0 and OK is 1, unlike EdgesRspState where OK is 0.
    /// </summary>
    public enum SpectrumRspState
    {
        ChannelReadError,
        OK,
        DebugFlagReadError,
        DebugFlagSetError,
        SpectrumWaitError,
        SpectrumReadError
    }
}
