/*
 * Prepares a background Modbus search on one serial port, creating the finder and registering its
 * address map, which always covers bus addresses.
 */
namespace Belsator.Device.Models.Kalibration
{
    using System.Collections;
    using Interfaces;
    using Modbus;
    using Utilities;

    public class ModbusBackgroundFinder : BackgroundFinderBase
    {
        public ModbusBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
            : base(pDev)
        {
            this.SetBelsatorCom(new ModbusFinder(pDev.SerialPort, settings));
            // The bits cover addresses 0 to MaxModbusAdr, with those below MinModbusAdr set to
            // true in advance; TryAdd keeps any map already stored for the port.
            var emptyPath = new BitArray(settings.MaxModbusAdr + 1);
            for (int k = 0; k < settings.MinModbusAdr; k++)
            {
                emptyPath.Set(k, true);
            }

            TotalPaths.TryAdd(pDev.SerialPort, emptyPath);
        }
    }
}
