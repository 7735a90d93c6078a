/*
 * Gathers per-channel edge samples from a device through an IBelsaTorCom link, optionally with
 * temperatures and integration times, until settings.AverageEdgeCounter samples are collected.
 * Each sample first polls the temperature (average or actual, chosen by settings) until its Flag
 * is set, then reads the last edge and, in some variants, the integration time list. A failed
 * request ends the read at once with its own EdgesRspState, and the out lists keep the samples
 * gathered so far. Separate methods switch the device to one channel or to all channels. Progress
 * is reported after each sample as the channel and the running count.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using System.Collections.Generic;
using System.Threading;

namespace Belsator.Device.Models
{
    public class EdgesReaderIndirect
    {
        private readonly IBelsaTorCom mBelsatorCom;
        /// <summary>
        /// Supplies the sample target AverageEdgeCounter, the RepeatCounter poll limit and the
        /// AverageCertTempEnable switch between average and actual temperature.
        /// </summary>
        private readonly ICalibSettings settings;
        public EdgesReaderIndirect(IBelsaTorCom belsatorCom, ICalibSettings settings)
        {
            mBelsatorCom = belsatorCom;
            this.settings = settings;
        }
        /// <summary>
        /// The edge is read only after WaitForValidTemp returns a flagged temperature, so each
        /// sample belongs to a valid-temperature moment. If AverageEdgeCounter is zero or negative,
        /// the loop never runs and Success comes back with an empty list. Each uint edge is widened
        /// to long.
        /// </summary>
        public EdgesRspState ReadEdgesIndirect(int channel, out List<long> edges, int messTime, System.IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                EdgesRspState state = WaitForValidTemp(channel, messTime, out _);
                if (state != EdgesRspState.Success)
                {
                    return state;
                }
                if (mBelsatorCom.GetLastEdge_Old(out uint edge) != RspState.Success)
                {
                    return EdgesRspState.Failure;
                }
                edges.Add(edge);
                progress.Report(new ProgressReport(channel, edges.Count));
            }
            return EdgesRspState.Success;
        }
        public EdgesRspState ReadEdgesIndirect(int channel, out List<long> edges, out List<ushort> times, int messTime,
            System.IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            times = new List<ushort>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                EdgesRspState state = WaitForValidTemp(channel, messTime, out _);
                if (state != EdgesRspState.Success)
                {
                    return state;
                }
                if (mBelsatorCom.GetLastEdge_Old(out uint edge) != RspState.Success)
                {
                    return EdgesRspState.Failure;
                }
                // Integration times are fetched for every channel on each sample. A failure here
                // returns TimeFailure, which tells it apart from an edge read failure (Failure) or
                // a temperature failure (ComFailure).
                if (mBelsatorCom.GetIntegrationTimes(out List<ushort> Ms) != RspState.Success)
                {
                    return EdgesRspState.TimeFailure;
                }
                edges.Add(edge);
                // Channels are 1-based against a 0-based list, so channel 3 takes Ms[2].
                times.Add(Ms[channel - 1]);
                progress.Report(new ProgressReport(channel, edges.Count));
            }
            return EdgesRspState.Success;
        }

        public EdgesRspState ReadTempsIndirect(int channel, out List<int> temps, out List<long> edges, int messTime,
            System.IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            temps = new List<int>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                // The temperature returned here is the same reading whose Flag allowed this
                // sample, so each temps entry pairs with the edge added beside it.
                EdgesRspState state = WaitForValidTemp(channel, messTime, out INewValue<short> temp);
                if (state != EdgesRspState.Success)
                {
                    return state;
                }
                if (mBelsatorCom.GetLastEdge_Old(out uint edge) != RspState.Success)
                {
                    return EdgesRspState.Failure;
                }
                // The short temperature value is widened to int for the list.
                temps.Add(temp.Value);
                edges.Add(edge);
                progress.Report(new ProgressReport(channel, edges.Count));
            }
            return EdgesRspState.Success;
        }
        public EdgesRspState ReadTempsIndirect(int channel, out List<int> temps, out List<long> edges,
            out List<ushort> times, int messTime, System.IProgress<ProgressReport> progress)
        {
            edges = new List<long>();
            temps = new List<int>();
            times = new List<ushort>();
            while (edges.Count < settings.AverageEdgeCounter)
            {
                EdgesRspState state = WaitForValidTemp(channel, messTime, out INewValue<short> temp);
                if (state != EdgesRspState.Success)
                {
                    return state;
                }
                if (mBelsatorCom.GetLastEdge_Old(out uint edge) != RspState.Success)
                {
                    return EdgesRspState.Failure;
                }
                if (mBelsatorCom.GetIntegrationTimes(out List<ushort> Ms) != RspState.Success)
                {
                    return EdgesRspState.TimeFailure;
                }
                temps.Add(temp.Value);
                edges.Add(edge);
                times.Add(Ms[channel - 1]);
                progress.Report(new ProgressReport(channel, edges.Count));
            }
            return EdgesRspState.Success;
        }
        /// <summary>
        /// Loops with no retry limit. A failed request returns ComFailure at once, and a set Flag
        /// returns Success. Otherwise it sleeps messTime + 20 ms and tries again, so with messTime
        /// 100 it polls every 120 ms. A device that never sets the flag blocks the caller
        /// indefinitely.
        /// </summary>
        private EdgesRspState WaitForValidTemp(int channel, int messTime, out INewValue<short> temp)
        {
            while (true)
            {
                RspState state;
                if (settings.AverageCertTempEnable)
                {
                    state = mBelsatorCom.GetAverageTemp(channel, out temp);
                }
                else
                {
                    state = mBelsatorCom.GetActualTemp(channel, out temp);
                }
                if (state != RspState.Success)
                {
                    return EdgesRspState.ComFailure;
                }
                if (temp.Flag)
                {
                    return EdgesRspState.Success;
                }
                Thread.Sleep(messTime + 20);
            }
        }
        public EdgesRspState WaitForSingleChannel(int channel, int length, int messTime)
        {
            // Only bit channel - 1 is set, so channel 1 sets bit 0. The channel must lie between 1
            // and length.
            System.Collections.BitArray channels = new System.Collections.BitArray(length) { [channel - 1] = true };
            // Polling starts only after an Ack. There are up to RepeatCounter tries, with a sleep
            // of messTime before each, and Success comes back once the device reports the
            // requested channel. A missing Ack or an exhausted count both return TempFailure.
            if (mBelsatorCom.SetActiveChannel(channels) == RspState.Ack)
            {
                for (int i = 0; i < settings.RepeatCounter; i++)
                {
                    Thread.Sleep(messTime);
                    if (mBelsatorCom.GetActualChannel(out byte actualChannel) == RspState.Success &&
                        actualChannel == channel)
                    {
                        return EdgesRspState.Success;
                    }
                }
            }
            return EdgesRspState.TempFailure;
        }

        /// <summary>
        /// Sets all length bits active. It sleeps messTime only when the device acks, and a missing
        /// Ack is not reported to the caller.
        /// </summary>
        public void WaitForAllChannel(int length, int messTime)
        {
            if (mBelsatorCom.SetActiveChannel(new System.Collections.BitArray(length, true)) == RspState.Ack)
                Thread.Sleep(messTime);
        }
    }
}
