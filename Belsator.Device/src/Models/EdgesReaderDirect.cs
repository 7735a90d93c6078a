/*
 * Collects settings.AverageEdgeCounter samples from one device channel by polling IBelsaTorCom,
 * optionally paired with integration times and temperatures. The edge-only readers keep a
 * GetLastEdge value only when its Flag is set, and otherwise sleep messTime + 20 ms before asking
 * again. The temperature readers first wait in WaitForValidTemp for a flagged temperature and then
 * take the last edge without checking its flag. Each failed read returns at once with its own
 * code: Faulty for the edge, Faulty2 for the temperature and Faulty3 for integration times. The
 * samples gathered so far stay in the out lists. Progress reports carry the channel and the
 * running sample count.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Models
{
    public class EdgesReaderDirect
    {
        #region Private fields
        private readonly IBelsaTorCom mBelsatorCom;
        private readonly ICalibSettings settings;
        #endregion

        #region Constructors

        public EdgesReaderDirect(IBelsaTorCom belsatorCom, ICalibSettings settings)
        {
            mBelsatorCom = belsatorCom;
            this.settings = settings;
        }

        #endregion

        #region Methods
        /// <summary>
        /// There is no retry limit: the loop ends only when enough flagged edges are collected or a
        /// read is not acknowledged. With an AverageEdgeCounter of 0 or less it returns Ok with an
        /// empty list.
        /// </summary>
        public EdgesRspState ReadEdgesDirect(int channel, out List<long> edges, int messTime,
            IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                if (mBelsatorCom.GetLastEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
                if (edge.Flag)
                {
                    edges.Add(edge.Value);
                    progress.Report(new ProgressReport(channel, edges.Count));
                }
                else
                {
                    // Waits one measurement time plus 20 ms before polling again, e.g. 120 ms for
                    // a messTime of 100.
                    Thread.Sleep(messTime + 20);
                }
            }

            return EdgesRspState.Ok;
        }

        public EdgesRspState ReadEdgesDirect(int channel, out List<long> edges, out List<ushort> times, int messTime,
            IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            times = new List<ushort>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                if (mBelsatorCom.GetLastEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
                if (edge.Flag)
                {
                    // Integration times are read only for a flagged edge, so times stays
                    // index-aligned with edges.
                    if (mBelsatorCom.GetIntegrationTimes(out var tIntegrationTimes) != RspState.Ack)
                        return EdgesRspState.Faulty3;
                    edges.Add(edge.Value);
                    // Channels are 1-based here: channel 1 reads element 0 of the integration
                    // times.
                    times.Add(tIntegrationTimes[channel - 1]);
                    progress.Report(new ProgressReport(channel, edges.Count));
                }
                else
                {
                    Thread.Sleep(messTime + 20);
                }
            }

            return EdgesRspState.Ok;
        }

        public EdgesRspState ReadTempsDirect(int channel, out List<int> temps, out List<long> edges, int messTime,
            IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            temps = new List<int>();

            while (edges.Count < settings.AverageEdgeCounter)
            {
                // Each pass pairs one flagged temperature with the last edge, and temp.Value is
                // widened from short to int when stored.
                if (WaitForValidTemp(channel, messTime, out var temp) != EdgesRspState.Ok) return EdgesRspState.Faulty2;
                if (mBelsatorCom.GetLastEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
                temps.Add(temp.Value);
                edges.Add(edge.Value);
                progress.Report(new ProgressReport(channel, edges.Count));
            }

            return EdgesRspState.Ok;
        }

        public EdgesRspState ReadTempsDirect(int channel, out List<int> temps, out List<long> edges,
            out List<ushort> times, int messTime, IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            temps = new List<int>();
            times = new List<ushort>();

            while (edges.Count < settings.AverageEdgeCounter)
            {
                // The read order is temperature, then edge, then integration times, so a failure
                // at any step drops that pass and leaves the three lists the same length.
                if (WaitForValidTemp(channel, messTime, out var temp) != EdgesRspState.Ok) return EdgesRspState.Faulty2;
                if (mBelsatorCom.GetLastEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
                if (mBelsatorCom.GetIntegrationTimes(out var tIntegrationTimes) != RspState.Ack)
                    return EdgesRspState.Faulty3;
                temps.Add(temp.Value);
                edges.Add(edge.Value);
                times.Add(tIntegrationTimes[channel - 1]);
                progress.Report(new ProgressReport(channel, edges.Count));
            }

            return EdgesRspState.Ok;
        }

        /// <summary>
        /// AverageCertTempEnable selects the averaged or the actual temperature. An unflagged reply
        /// is retried after messTime + 20 ms without limit, and a non-acknowledged reply ends the
        /// wait with Faulty2.
        /// </summary>
        private EdgesRspState WaitForValidTemp(int channel, int messTime, out INewValue<short> temp)
        {
            RspState tRspState;
            while (true)
            {
                if (settings.AverageCertTempEnable)
                {
                    tRspState = mBelsatorCom.GetAverageTemp(channel, out temp);
                }
                else
                {
                    tRspState = mBelsatorCom.GetActualTemp(channel, out temp);
                }

                if (tRspState != RspState.Ack)
                {
                    break;
                }
                
                if( temp.Flag)
                {
                    return EdgesRspState.Ok;
                }
                Thread.Sleep(messTime+20);
            } 

            return EdgesRspState.Faulty2;

        }
        #endregion
    }
}
