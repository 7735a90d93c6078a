/*
 * Reads one extended spectrum without blocking the caller. It asks the device to start a
 * measurement through its debug flags, polls until the measurement-active bits clear, and then
 * reads the channel's calibration point, optionally the CCD temperature, the spectrum in pixel
 * blocks and the debug variables. A failure while starting or polling logs an error and returns a
 * default carrier whose Result is false. Later reads that fail leave their value null or short
 * without stopping the sequence.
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
using System.Threading.Tasks;

namespace Belsator.Device.Models.Kalibration
{
    public class FormSpectrumReader
    {
        private const int pixelTick = 56;

        private readonly IHardwareConfiguration hardware;

        private readonly IBelsaTorCom mBelsatorCom;

        private readonly Source source;

        /// <summary>
        /// The start mask sets bits 0 and 1, while the busy test looks at bits 1 and 2; both masks
        /// are 8 bits long.
        /// </summary>
        private readonly BitArray MeasureActiv = new(new bool[] { false, true, true, false, false, false, false, false });

        private readonly BitArray MeasureStart = new(new bool[] { true, true, false, false, false, false, false, false });

        private readonly int startPixel = 20;

        private readonly int waitCounter = 15;

        public FormSpectrumReader(IBelsaTorCom belsatorCom, IHardwareConfiguration configuration, Source source)
        {
            this.source = source;
            mBelsatorCom = belsatorCom;
            hardware = configuration;

            // A CCD512 sensor starts the spectrum at pixel 64 instead of 20.
            if (hardware.CCD == CCDType.CCD512) { startPixel = 64; }
        }

        public async Task<SpectrumReaderCarrier> ReadExtendedSpectrum(int channel, int derivation, bool readCCDTemp)
        {
            int counter = waitCounter;
            List<Point> data = new();
            CalibPoint tmpPoint = null;
            byte? ccdTemp = null;
            List<int?> debug = new();

            // A default carrier has Result false and null contents; every early return hands this
            // back.
            SpectrumReaderCarrier ret = new();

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

                // BitArray.And changes flags in place and needs it to be 8 bits long like the
                // mask. The measurement counts as still running while bit 1 or 2 is set.
                if (flags.And(MeasureActiv).OrAll())
                {
                    await Task.Delay(200);
                    // With 15 polls 200 ms apart, the measurement gets about 3 seconds before the
                    // method gives up.
                    if (--counter <= 0) { return ret; }
                }
                else { break; }
            }

            ReadChannelValues(channel, ref tmpPoint);

            if (readCCDTemp)
                ReadCCDTemp(ref ccdTemp);

            // Stopping one block short of the CCD end keeps the last request inside the sensor.
            // For example, CCDPixel 512 with a CCD512 start of 64 gives requests at 64, 120, ...
            // 400, which is seven blocks.
            ReadSpecValues(derivation, hardware.CCDPixel - pixelTick, ref data);

            ReadDebugValues(ref debug);

            return new SpectrumReaderCarrier(data, tmpPoint, ccdTemp, debug);
        }

        private void ReadCCDTemp(ref byte? ccdTemp)
        {
            if (mBelsatorCom.GetCCDTemp(out byte ccdTempValue) == RspState.OK)
                ccdTemp = ccdTempValue;
        }

        private void ReadChannelValues(int channel, ref CalibPoint specParam)
        {
            // If either read fails, specParam keeps its incoming value, which is null here.
            if (mBelsatorCom.GetLastEdge_Old(out uint lastEdge) != RspState.Response)
                return;

            if (mBelsatorCom.GetAverageTemp(channel, out INewValue<short> value) != RspState.Response)
                return;

            specParam = new CalibPoint(lastEdge, value.Value);
        }

        private void ReadDebugValues(ref List<int?> debugValues)
        {
            // The list returned by the device replaces the caller's list outright, and the
            // response state is ignored.
            _ = mBelsatorCom.GetDebugVariables(out debugValues);
        }

        private void ReadSpecValues(int derivation, int stopPixel, ref List<Point> data)
        {
            // A failed block ends the loop and keeps the points read so far, with no failure
            // reported to the caller.
            for (int i = startPixel; i < stopPixel; i += pixelTick)
            {
                if (mBelsatorCom.GetSpectrum(derivation, i, out List<Point> subSpec) != RspState.Response)
                    break;

                data.AddRange(subSpec);
            }
        }
    }
}
