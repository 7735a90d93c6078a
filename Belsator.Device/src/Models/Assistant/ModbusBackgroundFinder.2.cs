/*
 * Prepares a background search for Modbus devices on one serial port. It creates the Modbus finder
 * and records in the shared TotalPaths map, keyed by serial port, a bit map of addresses the
 * search must skip (set) or still try (clear). TryAdd leaves an existing entry for the port
 * unchanged. Any port type other than SingleDev or ModbusMultiDev gets neither a finder nor a map.
 */
using Belsator.Dictionaries;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Linq;

namespace Belsator.Device.Models.Assistant
{
    public class ModbusBackgroundFinder : BackgroundFinderBase
    {
        public ModbusBackgroundFinder(PortDeviceBase pDev, IComSettings settings)
        {
            source = new Source(nameof(ModbusBackgroundFinder), DeviceDict.DeviceSearch);
            PortDevice = pDev;

            switch (pDev.Type)
            {
                case PortUsingType.SingleDev:
                    BelsaTorCom = new BelsaTorModbusFinder(pDev.SerialPort, settings);
                    var totalAdr = new BitArray(settings.MaxModbusAdr + 1);
                    // Only address 0 is marked as used, so for MaxModbusAdr 3 the bits read [set,
                    // clear, clear, clear] and addresses 1..3 are searched.
                    totalAdr.Set(0, true);
                    _ = TotalPaths.TryAdd(pDev.SerialPort, totalAdr);
                    break;
                case PortUsingType.ModbusMultiDev:

                    var devAdr = (from x in ((PortMultiDevice)pDev).Devices select x.Address);
                    // Free addresses are the ones in 1..MaxModbusAdr not held by a known device.
                    // As a deferred query, this is re-evaluated each time it is enumerated.
                    var emptyAdr = Enumerable.Range(1, settings.MaxModbusAdr).Except(devAdr);
                    // All bits start set, so address 0 and occupied addresses are skipped; the
                    // loop below clears only the free ones.
                    var usedAdr = new BitArray(settings.MaxModbusAdr + 1, true);

                    foreach (var adr in emptyAdr)
                    {
                        usedAdr[adr] = false;
                    }

                    BelsaTorCom = new BelsaTorModbusFinder(pDev.SerialPort, settings, emptyAdr);
                    _ = TotalPaths.TryAdd(pDev.SerialPort, usedAdr);
                    break;
            }
        }
    }
}
