/*
 * Prepares a background search for devices on one serial port that use the ASCII protocol. It
 * chooses the protocol finder and records in the shared TotalPaths map, keyed by serial port,
 * which bus addresses count as already used. Set bits are addresses the search skips; clear bits
 * are addresses still to try. Because TryAdd is used, a port already in the map keeps its existing
 * bit map. For a port type other than the two handled, no finder is created and nothing is
 * recorded.
 */
using Belsator.Dictionaries;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using System.Collections;
using System.Linq;

namespace Belsator.Device.Models.Assistant
{
    public class AsciiBackgroundFinder : BackgroundFinderBase
    {
        public AsciiBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
        {
            source = new Source(nameof(AsciiBackgroundFinder), DeviceDict.DeviceSearch);
            PortDevice = pDev;

            switch (pDev.Type)
            {
                case PortUsingType.SingleDev:

                    BelsaTorCom = new BelsaTorAsciiFinder(pDev.SerialPort, settings);

                    if (settings.BusAdrEnable)
                    {
                        // With bus addressing there is one clear bit for each address
                        // 0..MaxAsciiAdr; without it, a single bit stands for the one device on
                        // the port.
                        _ = TotalPaths.TryAdd(pDev.SerialPort, new BitArray(settings.MaxAsciiAdr + 1));
                    }
                    else
                    {
                        _ = TotalPaths.TryAdd(pDev.SerialPort, new BitArray(1));
                    }

                    break;
                case PortUsingType.MultiDev:

                    var devAdr = (from x in ((PortMultiDevice)pDev).Devices select x.Address);
                    // The free addresses are those in 1..MaxAsciiAdr held by no known device; for
                    // example, MaxAsciiAdr 4 and one device at 2 give {1, 3, 4}. This is a
                    // deferred query, so it is re-evaluated each time it is enumerated.
                    var emptyAdr = Enumerable.Range(1, settings.MaxAsciiAdr).Except(devAdr);
                    // All bits start set, so address 0 and every occupied address count as used.
                    // Only the free ones are cleared below, so the example gives [set, clear, set,
                    // clear, clear].
                    var usedAdr = new BitArray(settings.MaxAsciiAdr + 1, true);

                    foreach (var adr in emptyAdr)
                    {
                        usedAdr[adr] = false;
                    }

                    BelsaTorCom = new BelsaTorAsciiFinder(pDev.SerialPort, settings, emptyAdr);
                    _ = TotalPaths.TryAdd(pDev.SerialPort, usedAdr);
                    break;
            }
        }
    }
}
