/*
 * Prepares a background ASCII search on one serial port by creating the finder and registering the
 * port's address map.
 */
namespace Belsator.Device.Models.Kalibration
{
    using System.Collections;
    using Ascii;
    using Interfaces;
    using Utilities;

    public class AsciiBackgroundFinder : BackgroundFinderBase
    {
        public AsciiBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
            : base(pDev)
        {
            this.SetBelsatorCom(new AsciiFinder(pDev.SerialPort, settings));
            if (settings.BusAdrEnable)
            {
                // One bit per address from 0 to MaxAsciiAdr, with addresses below MinAsciiAdr set
                // to true in advance; for example, Min 1 and Max 32 give 33 bits with only bit 0
                // set.
                var emptyPath = new BitArray(settings.MaxAsciiAdr + 1);
                for (int k = 0; k < settings.MinAsciiAdr; k++)
                {
                    emptyPath.Set(k, true);
                }

                TotalPaths.TryAdd(pDev.SerialPort, emptyPath);
            }
            else
            {
                TotalPaths.TryAdd(pDev.SerialPort, new BitArray(1));
            }
        }
    }
}
