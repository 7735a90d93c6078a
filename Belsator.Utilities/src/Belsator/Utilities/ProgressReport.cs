/*
 * Progress of an edge measurement: the channel and the number of edges read so far.
 */
using Belsator.Interfaces;

namespace Belsator.Utilities
{
    public class ProgressReport : IProcessReport
    {
        public ProgressReport(int channel, int count)
        {
            Channel = channel;
            Count = count;
        }

        public int Channel { get; }
        public int Count { get; }
    }
}
