/*
 * Runs one spectrum measurement on the device through IBelsaTorCom by writing and polling debug
 * flags. Both public methods set the start flags, poll until the measure-active bits clear, then
 * read a calibration point, the spectrum in fixed pixel blocks and, on request, the debug
 * variables. The results go into a SpectrumReaderCarrier. ReadSpectrum blocks the calling thread
 * and clears the flags at the end, while ReadExtendedSpectrum awaits its delays.
 */
using Belsator.Dictionaries;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;

namespace Belsator.Device.Models.Assistant
{
    /// <summary>
    /// This reader reads derivation 1 only and stops one 56-pixel block before the CCD's pixel
    /// count.
    /// </summary>
    public class SpectrumReader
    {
        /// <summary>
        /// Step between the start pixels of consecutive GetSpectrum calls.
        /// </summary>
        private const int pixelTick = 56;

        private const int startPixel = 20;

        /// <summary>
        /// 10 polls of 200 ms give a wait limit of about 2 seconds.
        /// </summary>
        private const int waitCounter = 10;

        /// <summary>
        /// Exclusive bound for block start indices. With a CCDPixel of 1000 it is 944, so blocks
        /// start at 20, 76, …, 916, which makes 17 calls.
        /// </summary>
        private readonly int endPixel;

        private readonly IBelsaTorCom mBelsatorCom;

        private readonly Source source;

        /// <summary>
        /// Bits 1 and 2. While either is still set in the device flags, the measurement is treated
        /// as running.
        /// </summary>
        private readonly BitArray MeasureActiv = new(new bool[] { false, true, true, false, false, false, false, false });

        /// <summary>
        /// Bits 0 and 1 are written to start a measurement.
        /// </summary>
        private readonly BitArray MeasureStart = new(new bool[] { true, true, false, false, false, false, false, false });

        public SpectrumReader(IBelsaTorCom belsatorCom, IHardwareConfiguration hardware, Source source)
        {
            this.source = source;
            mBelsatorCom = belsatorCom;

            endPixel = hardware.CCDPixel - pixelTick;
        }

        /// <summary>
        /// Unlike ReadSpectrum, this method does not switch debug mode off afterwards.
        /// </summary>
        public async Task<SpectrumReaderCarrier> ReadExtendedSpectrum(int channel, bool readDebug)
        {
            bool result = true;
            int counter = waitCounter;
            List<Point> data = new();
            CalibPoint tmpPoint = null;
            List<int?> debug = new();

            SpectrumReaderCarrier ret = new(false);

            // Starte Messung
            if (mBelsatorCom.SetDebugFlag(MeasureStart) != RspState.OK)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteDebugModus);
                return ret;
            }

            // Warten auf Messwertaufnahme
            while (true)
            {
                if (mBelsatorCom.GetDebugFlag(out BitArray flags) != RspState.Response)
                {
                    Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ReadDebugModus);
                    return ret;
                }

                // BitArray.And changes flags in place and returns it, so only the masked busy bits
                // are tested.
                if (flags.And(MeasureActiv).OrAll())
                {
                    await Task.Delay(200);
                    // The counter is decremented before the check, so the tenth busy poll returns
                    // ret after ten delays. The measurement flags are left as they are.
                    if (--counter <= 0) { return ret; }
                }
                else { break; }
            }

            // Every read is tried even if an earlier one failed, so a partial result can still be
            // returned with Result false.
            if (!TryReadChannelValues(channel, ref tmpPoint))
            {
                result = false;
            }

            if (!TryReadSpecValues(ref data))
            {
                result = false;
            }

            if (readDebug && !TryReadDebugValues(ref debug))
            {
                result = false;
            }

            // The lists are returned even when result is false, so callers must check Result
            // before trusting the data.
            return new SpectrumReaderCarrier(data, tmpPoint, debug, result);
        }

        public SpectrumReaderCarrier ReadSpectrum(int channel, bool readDebug)
        {
            int counter = waitCounter;
            bool result = true;
            List<Point> data = new();
            CalibPoint tmpPoint = null;
            List<int?> debug = new();

            // ret has Result false and null lists. It is returned on early exits and when debug
            // mode cannot be switched off, so any data already read is dropped.
            SpectrumReaderCarrier ret = new(false);

            Logger.WriteMessage(source.Task, DeviceDict.DebugMeasureStart);

            // Starte Messung
            if (mBelsatorCom.SetDebugFlag(MeasureStart) != RspState.OK)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.WriteDebugModus);
                return ret;
            }

            // Warten auf Messwertaufnahme
            while (true)
            {
                if (mBelsatorCom.GetDebugFlag(out BitArray flags) != RspState.Response)
                {
                    Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ErrorDict.ReadDebugModus);
                    return ret;
                }

                if (flags.And(MeasureActiv).OrAll())
                {
                    // Thread.Sleep blocks the calling thread, unlike the Task.Delay used in
                    // ReadExtendedSpectrum.
                    Thread.Sleep(200);
                    if (--counter <= 0) { return ret; }
                }
                else { break; }
            }

            if (!TryReadChannelValues(channel, ref tmpPoint))
                result = false;

            if (!TryReadSpecValues(ref data))
                result = false;

            if (readDebug && !TryReadDebugValues(ref debug))
                result = false;

            Logger.WriteMessage(source.Task, DeviceDict.DisableDebugMode);

            // stop der Messung
            if (mBelsatorCom.SetDebugFlag(new BitArray(1, false)) != RspState.OK)
                return ret;

            // Gives the device a second after leaving debug mode.
            Thread.Sleep(1000);

            return new SpectrumReaderCarrier(data, tmpPoint, debug, result);
        }

        private bool TryReadChannelValues(int channel, ref CalibPoint specParam)
        {
            // The last edge is read first. If either read fails, specParam keeps its incoming
            // value, which is null for both callers.
            if (mBelsatorCom.GetLastEdge_Old(out uint lastEdge) != RspState.Response)
                return false;

            if (mBelsatorCom.GetAverageTemp(channel, out INewValue<short> value) != RspState.Response)
                return false;

            // The point pairs the edge with the channel's average temperature.
            specParam = new CalibPoint(lastEdge, value.Value);

            return true;
        }

        private bool TryReadDebugValues(ref List<int?> debugValues)
        {
            // The out argument replaces the caller's list with the one the device call returns.
            if (mBelsatorCom.GetDebugVariables(out debugValues) != RspState.Response)
                return false;

            return true;
        }

        private bool TryReadSpecValues(ref List<Point> data)
        {
            bool success = true;

            // Each pass fetches one block starting at i. Blocks are appended in pixel order.
            for (int i = startPixel; i < endPixel; i += pixelTick)
            {
                // The loop stops at the first failed block, and the blocks already added stay in
                // data.
                if (mBelsatorCom.GetSpectrum(1, i, out List<Point> subSpec) != RspState.Response)
                {
                    success = false;
                    break;
                }

                data.AddRange(subSpec);
            }

            return success;
        }
    }
}
