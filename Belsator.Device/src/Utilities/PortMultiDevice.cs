/*
 * Groups several targets that share one serial port. The constructor records the first target, and
 * each Add appends another as a PortDeviceItem whose address is the target's ModelNumber. Both
 * subscribe to the target's updates and forward them through PortUpdated. DeviceAdded fires only
 * on Add.
 */
using Belsator.Enums;
using Belsator.Interfaces;
using System;
using System.Collections.Generic;

namespace Belsator.Device.Utilities
{
  public class PortMultiDevice : PortDeviceBase
  {
    public PortMultiDevice(ITarget ct, ComType comType) : base(ct.PortName, comType)
    {
      this.Devices = new List<PortDeviceItem>() { new PortDeviceItem(ct.ModelNumber, ct.ModelName) };

      ct.PortUpdated += OnPortUpdated;
    }

    public event EventHandler DeviceAdded;

    public List<PortDeviceItem> Devices
    {
      get;
    }

    public void Add(ITarget ct)
    {
      // Adding the same target twice lists it twice and subscribes twice, so its updates are
      // forwarded twice.
      this.Devices.Add(new PortDeviceItem(ct.ModelNumber, ct.ModelName));

      ct.PortUpdated += OnPortUpdated;

      OnDeviceAdded(this, EventArgs.Empty);
    }

    public void OnDeviceAdded(object sender, EventArgs e)
    {
      DeviceAdded?.Invoke(sender, e);
    }
  }
}
