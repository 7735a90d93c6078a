/*
 * Describes a device that uses a port on its own, with the PortUsingType set by which constructor
 * is called. Each constructor takes model and vendor from a fixed string or from the source. It
 * also subscribes to the source's port updates, which are re-raised through PortUpdated.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;

namespace Belsator.Device.Utilities
{
  public class PortSingleDevice : PortDeviceBase
  {
    public PortSingleDevice(ITarget ct) : base(ct.PortName, PortUsingType.Single)
    {
      this.Vendor = "Torvanor";

      this.Model = ct.ModelName;

      ct.PortUpdated += OnPortUpdated;
    }

    public PortSingleDevice(ICalibrator ic) : base(ic.PortName, PortUsingType.Calibrator)
    {
      this.Vendor = "Jofra";

      this.Model = ic.ModelName;

      ic.PortUpdated += OnPortUpdated;
    }

    public PortSingleDevice(IJofraDti jd) : base(jd.PortName, PortUsingType.JofraPort)
    {
      this.Vendor = jd.Vendor;

      this.Model = jd.Model;

      jd.PortUpdated += OnPortUpdated;
    }

    public string Model
    {
      get;
    }

    public string Vendor
    {
      get;
    }
  }
}
