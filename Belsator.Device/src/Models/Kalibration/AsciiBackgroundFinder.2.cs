/*
 * Sets up a background device search on one serial port through a BelsaTorAsciiFinder. The port is
 * registered with one bit per address from 0 to MaxAsciiAdr when bus addressing is on, otherwise
 * with a single bit.
 */
using System.Collections;
using Belsator.Device.Utilities;
using Belsator.Interfaces;
using Belsator.Utilities;

namespace Belsator.Device.Models.Kalibration
{
    public class AsciiBackgroundFinder : BackgroundFinderBase
    {

        public AsciiBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
        {
            source = new Source("AsciiBackgroundFinder", "Gerätesuche");
            PortDevice = pDev;
            BelsaTorCom = new BelsaTorAsciiFinder(pDev.SerialPort, settings);
            if (settings.BusAdrEnable)
            {
                TotalPaths.TryAdd(pDev.SerialPort, new BitArray(settings.MaxAsciiAdr +1));
            }
            else
            {
                TotalPaths.TryAdd(pDev.SerialPort, new BitArray(1));
            }
        }
    }
}
