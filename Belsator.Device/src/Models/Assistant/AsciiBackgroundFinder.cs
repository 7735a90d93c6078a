/*
 * Sets up a background search for ASCII devices on one serial port. Depending on the port type, it
 * gives the base class an ASCII finder and records a bit array for the port, indexed by bus
 * address. For a splitter, the addresses already used by attached devices are marked as set, and
 * only the free addresses are passed to the finder. Other port types get neither a finder nor an
 * array.
 */
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Models.Assistant
{
  public class AsciiBackgroundFinder : BackgroundFinderBase
  {
    public AsciiBackgroundFinder(PortDeviceBase pDev, IComSettings settings) : base(pDev)
    {
      switch (pDev.Type)
      {
        case PortUsingType.AsciiSimple:
          SetBelsatorCom(new Ascii.AsciiFinder(pDev.SerialPort, settings));
          // The array size is MaxAsciiAdr + 1 so that an index equals a bus address. Without bus
          // addressing, a single slot stands for the whole port.
          if (settings.BusAdrEnable)
            _ = TotalPaths.TryAdd(pDev.SerialPort, new BitArray(settings.MaxAsciiAdr + 1));
          else
            _ = TotalPaths.TryAdd(pDev.SerialPort, new BitArray(1));
          break;

        case PortUsingType.AsciiSplitter:
          var alreadyAddressed = ((PortMultiDevice)pDev).Devices.Select(x => (int)x.Adress);
          // For example, with MaxAsciiAdr = 3 and a device at address 2, this gives {1, 3} and a
          // path of [true, false, true, false]. Index 0 always stays set.
          var remainsToaddresses = Enumerable.Range(1, settings.MaxAsciiAdr).Except(alreadyAddressed);

          var totalPath = new BitArray(settings.MaxAsciiAdr + 1, true);
          foreach (int item in remainsToaddresses)
          {
            totalPath[item] = false;
          }

          SetBelsatorCom(new Ascii.AsciiFinder(pDev.SerialPort, settings, remainsToaddresses));
          _ = TotalPaths.TryAdd(pDev.SerialPort, totalPath);
          break;

        default:
          break;
      }
    }
  }
}
