/*
 * Result shapes of the second-generation channel reads: channel 0 answers with a list of all
 * channels, any other channel with a single value (see TempList/TempSingle, EdgeList/EdgeSingle,
 * SignalList/SignalSingle).
 */
namespace Belsator.Device.Records
{
    public interface IReadTempResult
    {
    }

    public interface IReadEdgeResult
    {
    }

    public interface IReadSignalResult
    {
    }
}
