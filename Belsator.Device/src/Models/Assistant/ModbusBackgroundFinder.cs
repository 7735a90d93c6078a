/*
 * Sets up a background Modbus search for a port, choosing the finder and address map by the port's
 * usage type; a type that matches neither case gets no finder and no map.
 */
namespace Belsator.Device.Models.Assistant
{
    using System.Collections;
    using System.Linq;
    using Enums;
    using Interfaces;
    using Modbus;
    using Utilities;

    public class ModbusBackgroundFinder : BackgroundFinderBase
    {
        public ModbusBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
            : base(pDev)
        {
            switch (pDev.Type)
            {
                case PortUsingType.Normal:
                    this.SetBelsatorCom(new ModbusFinder(pDev.SerialPort, settings));
                    var k = new BitArray(settings.MaxModbusAdr + 1);
                    // Only address 0 starts set.
                    k.Set(0, true);
                    TotalPaths.TryAdd(pDev.SerialPort, k);
                    break;
                case PortUsingType.Multineric:
                    var devices = ((PortMultiDevice)pDev).Devices.Select(x => (int)x.Adress);
                    var missingDev = Enumerable.Range(1, settings.MaxModbusAdr).Except(devices);
                    // Starts with every address set, then clears those with no known device. For
                    // example, Max 4 with devices at 2 and 3 leaves bits 0, 2 and 3 set.
                    // missingDev is a deferred query, so each enumeration, including the finder's,
                    // reads the device list as it is at that moment.
                    var pathToMeasure = new BitArray(settings.MaxModbusAdr + 1, true);
                    foreach (var address in missingDev)
                    {
                        pathToMeasure[address] = false;
                    }

                    this.SetBelsatorCom(new ModbusFinder(pDev.SerialPort, settings, missingDev));
                    TotalPaths.TryAdd(pDev.SerialPort, pathToMeasure);
                    break;
            }
        }
    }
}
