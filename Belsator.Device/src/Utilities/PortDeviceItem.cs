namespace Belsator.Device.Utilities
{
  /// <summary>
  /// One device sitting at a bus address on a shared port.
  /// </summary>
  public class PortDeviceItem
  {
    public PortDeviceItem(byte addr, string model)
    {
      this.Address = addr;

      this.Vendor = "Torvanor";

      this.Model = model;
    }

    public byte Address
    {
      get;
    }

    public string Model
    {
      get;
    }

    public string Vendor
    {
      get;
    }

    /// <summary>
    /// For example address 3 with model "X" gives "3 Torvanor X".
    /// </summary>
    public override string ToString()
    {
      return string.Format("{0} {1} {2}", this.Address, this.Vendor, this.Model);
    }
  }
}
