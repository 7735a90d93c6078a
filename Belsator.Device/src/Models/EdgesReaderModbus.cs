/*
 * Collects settings.AverageEdgeCounter edge samples from one channel in the Modbus flow,
 * optionally with integration times and temperatures. Unlike the direct reader, every method, the
 * edge-only ones included, first waits in WaitForValidTemp for a flagged average temperature. It
 * then reads GetEdge without checking any flag, so one sample is taken per new temperature.
 * Failures return at once: Faulty2 for the temperature, Faulty for the edge and Faulty3 for
 * integration times, and the partial samples stay in the out lists.
 */
using Belsator.Utilities;
using System;
using System.Collections.Generic;
using System.Threading;
using Belsator.Enums;
using Belsator.Interfaces;

namespace Belsator.Device.Models
{
    public class EdgesReaderModbus
    {
        #region Private fields
        private readonly IBelsatorCom mBelsatorCom;
        private readonly ICalibSettings settings;
        #endregion

        #region Constructors

        public EdgesReaderModbus(IBelsatorCom belsatorCom, ICalibSettings settings)
        {
            mBelsatorCom = belsatorCom;
            this.settings = settings;
        }


        #endregion

        #region Methods

        /// <summary>
        /// The temperature only gates each read and its value is discarded. This overload takes
        /// IProgress&lt;IProcessReport&gt;, while the others take IProgress&lt;ProgressReport&gt;.
        /// </summary>
        public EdgesRspState ReadEdgesModbus(int channel, out List<long> edges,  int messTime,
            IProgress<IProcessReport> progress)
        {
            edges = new List<long>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                if (WaitForValidTemp(channel, messTime, out _) != EdgesRspState.Ok) return EdgesRspState.Faulty2;
                // Any acknowledged edge is accepted, since no freshness flag is checked here.
                if (mBelsatorCom.GetEdge(channel, out var edge) != RspState.Ack ) return EdgesRspState.Faulty;
                    edges.Add(edge.Value);
                    progress.Report(new ProgressReport(channel, edges.Count));
            }

            return EdgesRspState.Ok;
        }

        /// <summary>
        /// Uses the same temperature gating as above, with integration times collected next to each
        /// edge.
        /// </summary>
        public EdgesRspState ReadEdgesModbus(int channel, out List<long> edges, out List<ushort> times,
            int messTime, IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            times = new List<ushort>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                if (WaitForValidTemp(channel, messTime, out _) != EdgesRspState.Ok) return EdgesRspState.Faulty2;
                if (mBelsatorCom.GetEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
                // Integration times are fetched for every sample, and element channel - 1 is kept,
                // so channel 2 reads element 1.
                if (mBelsatorCom.GetIntegrationTimes(out var tIntegrationTimes) != RspState.Ack)
                    return EdgesRspState.Faulty3;
                    edges.Add(edge.Value);
                    times.Add(tIntegrationTimes[channel - 1]);
                    progress.Report(new ProgressReport(channel, edges.Count));
            }

            return EdgesRspState.Ok;
        }

        public EdgesRspState ReadTempsModbus(int channel, out List<int> temps, out List<long> edges, int messTime,
            IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            temps = new List<int>();

            while (edges.Count < settings.AverageEdgeCounter)
            {
                if (WaitForValidTemp(channel, messTime, out var temp) != EdgesRspState.Ok) return EdgesRspState.Faulty2;
                if (mBelsatorCom.GetEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
                // The short temperature value is widened to int. It is stored at the same index as
                // its edge.
                temps.Add(temp.Value);
                edges.Add(edge.Value);
                progress.Report(new ProgressReport(channel, edges.Count));
            }

            return EdgesRspState.Ok;
        }

        public EdgesRspState ReadTempsModbus(int channel, out List<int> temps, out List<long> edges,
            out List<ushort> times, int messTime, IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            temps = new List<int>();
            times = new List<ushort>();

            while (edges.Count < settings.AverageEdgeCounter)
            {
                // If AverageEdgeCounter is 0 or less, the loop never runs and all three lists come
                // back empty with Ok.
                if (WaitForValidTemp(channel, messTime, out var temp) != EdgesRspState.Ok) return EdgesRspState.Faulty2;
                if (mBelsatorCom.GetEdge(channel, out var edge) != RspState.Ack) return EdgesRspState.Faulty;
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
        /// Always uses the averaged temperature, whatever the settings say. An unflagged reply is
        /// polled again after messTime + 20 ms with no retry limit, and a non-acknowledged one
        /// returns Faulty2.
        /// </summary>
        private EdgesRspState WaitForValidTemp(int channel, int messTime, out INewValue<short> temp)
        {
            while (true)
            {
                if (mBelsatorCom.GetAverageTemp(channel, out temp) == RspState.Ack)
                {
                    if (temp.Flag)
                    {
                        return EdgesRspState.Ok;
                    }
                    else
                        Thread.Sleep(messTime+20);
                }
                else
                    return EdgesRspState.Faulty2;
            }
    

        }
        #endregion
    }
}
