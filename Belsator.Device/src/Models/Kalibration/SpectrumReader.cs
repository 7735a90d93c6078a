/*
 * Reads a calibration spectrum from the device synchronously and waits for channels to become
 * active. TryReadSpectrum starts a measurement through the debug flags, polls until the busy bits
 * clear, and then reads the channel's calibration point and the spectrum in pixel blocks. Each
 * failed step throws SpectrumReadException, which is logged and turned into false. Whatever the
 * outcome, debug mode is switched off afterwards, followed by a one-second pause. The WaitFor
 * methods select active channels and give the device time to measure before a read.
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

namespace Belsator.Device.Models.Kalibration
{
    public class SpectrumReader
    {
        private const int pixelTick = 56;

        private const int startPixel = 20;

        private readonly IBelsaTorCom mBelsatorCom;

        private readonly ICalibSettings settings;

        private readonly Source source;

        private readonly BitArray MeasureActiv = new(new bool[] { false, true, true, false, false, false, false, false });

        private readonly BitArray MeasureStart = new(new bool[] { true, true, false, false, false, false, false, false });

        /// <summary>
        /// Busy polls are 200 ms apart, so 15 of them allow about 3 seconds before a timeout.
        /// </summary>
        private readonly int waitCounter = 15;

        public SpectrumReader(IBelsaTorCom belsatorCom, Source source, ICalibSettings settings)
        {
            this.settings = settings;
            this.source = source;
            mBelsatorCom = belsatorCom;
        }

        public bool TryReadSpectrum(int channel, int derivation, int endPixel, out List<Point> data, out CalibPoint specParam)
        {
            int counter = waitCounter;
            data = new List<Point>();
            specParam = null;

            try
            {
                Logger.WriteMessage(source.Task, DeviceDict.DebugMeasureStart);

                // Starte Messung
                if (mBelsatorCom.SetDebugFlag(MeasureStart) != RspState.OK)
                    throw new SpectrumReadException(SpectrumRspState.warte_debug_start);

                // Warten auf Messwertaufnahme
                while (true)
                {
                    if (mBelsatorCom.GetDebugFlag(out BitArray flags) != RspState.Response)
                        throw new SpectrumReadException(SpectrumRspState.warte_debug_stop);

                    // BitArray.And modifies flags in place and needs an 8-bit array; the
                    // measurement is still running while bit 1 or 2 is set.
                    if (flags.And(MeasureActiv).OrAll())
                    {
                        Thread.Sleep(200);
                        if (--counter <= 0) { throw new SpectrumReadException(SpectrumRspState.timeout); }
                    }
                    else { break; }
                }

                Logger.WriteMessage(source.Task, ChannelDict.ReadSpecParams, channel.ToString());

                if (!TryReadChannelValues(channel, ref specParam))
                    throw new SpectrumReadException(SpectrumRspState.work_control_reg);

                Logger.WriteMessage(source.Task, ChannelDict.ReadSpectrum, channel.ToString());

                // The last block starts one tick before endPixel. For example, endPixel 512 gives
                // stop 456 and requests at 20, 76, ... 412, which is eight blocks.
                if (!TryReadSpecValues(derivation, endPixel - pixelTick, ref data))
                    throw new SpectrumReadException(SpectrumRspState.work_read_spectr);

                return true;
            }
            catch (SpectrumReadException ex)
            {
                Logger.WriteError(source.Stack(MethodBase.GetCurrentMethod().Name), ex.Message);
                return false;
            }
            finally
            {
                Logger.WriteMessage(source.Task, DeviceDict.DisableDebugMode);

                // Debug mode is cleared on success and on failure, so the device does not stay in
                // measurement mode.
                if (mBelsatorCom.SetDebugFlag(new BitArray(1, false)) != RspState.OK)
                {
                    // An exception thrown here replaces the method's return value or any exception
                    // already in flight.
                    throw new InvalidOperationException();
                }

                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// Activates all length channels and sleeps for messTime. If the device rejects the
        /// setting, the method returns at once and gives no sign of it.
        /// </summary>
        public void WaitForAllChannel(int length, int messTime)
        {
            if (mBelsatorCom.SetActiveChannel(new BitArray(length, true)) == RspState.OK)
            {
                Thread.Sleep(messTime);
            }
        }

        public bool WaitForSingleChannel(int channel, int length, int messTime)
        {
            BitArray channels = new(length);
            // channel is 1-based; 0 or a value above length makes Set throw
            // ArgumentOutOfRangeException.
            channels.Set(channel - 1, true);

            if (mBelsatorCom.SetActiveChannel(channels) == RspState.OK)
            {
                // The method waits messTime before each check and succeeds as soon as the device
                // reports the requested channel. After RepeatCounter checks it returns false, and
                // a RepeatCounter of 0 or less returns false at once.
                for (int m = 0; m < settings.RepeatCounter; m++)
                {
                    Thread.Sleep(messTime);
                    if ((mBelsatorCom.GetActualChannel(out byte mChannnel) == RspState.Response) && (mChannnel == channel))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool TryReadChannelValues(int channel, ref CalibPoint specParam)
        {
            if (mBelsatorCom.GetLastEdge_Old(out uint lastEdge) != RspState.Response)
                return false;

            if (mBelsatorCom.GetAverageTemp(channel, out INewValue<short> value) != RspState.Response)
                return false;

            specParam = new CalibPoint(lastEdge, value.Value);

            return true;
        }

        /// <summary>
        /// Returns false if a block fails and the spectrum is left short.
        /// </summary>
        private bool TryReadSpecValues(int derivation, int stopPixel, ref List<Point> data)
        {
            // Each request starts one pixelTick after the previous one, beginning at pixel 20.
            for (int i = startPixel; i < stopPixel; i += pixelTick)
            {
                if (mBelsatorCom.GetSpectrum(derivation, i, out List<Point> subSpec) != RspState.Response)
                {
                    return false;
                }

                data.AddRange(subSpec);
            }

            return true;
        }
    }
}
