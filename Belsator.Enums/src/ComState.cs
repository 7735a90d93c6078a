/*
 * Phases of a multi-response exchange: write the command, then read two responses.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Com-State-Class for Device Class functions using multiple responds (GetMultipleTelegramms)
    /// </summary>
    public enum ComState
    {
        WriteCmd,
        ReadRsp1,
        ReadRsp2,
    }
}
