/*
 * Prepares a Modbus device search on one serial port in which addresses below MinModbusAdr are
 * marked as used. As a result, only MinModbusAdr..MaxModbusAdr are tried. TryAdd keeps any bit map
 * already stored for the port.
 */
using Belsator.Dictionaries;
using Belsator.Device.Utilities;
using Belsator.Interfaces;
using Belsator.Utilities;
using System.Collections;

namespace Belsator.Device.Models.Kalibration
{
    public class ModbusBackgroundFinder : BackgroundFinderBase
    {
        public ModbusBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
        {
            source = new Source(nameof(ModbusBackgroundFinder), DeviceDict.DeviceSearch);
            PortDevice = pDev;
            BelsaTorCom = new BelsaTorModbusFinder(pDev.SerialPort, settings);
            var totalAdr = new BitArray(settings.MaxModbusAdr + 1);

            // For example, MinModbusAdr 1 sets only bit 0. A MinModbusAdr greater than
            // MaxModbusAdr + 1 makes Set throw ArgumentOutOfRangeException.
            for (int i = 0; i < settings.MinModbusAdr; i++)
            {
                totalAdr.Set(i, true);
            }

            _ = TotalPaths.TryAdd(pDev.SerialPort, totalAdr);
        }
    }
}
