/*
 * A module as the calibration channel list sees it.
 */
using Belsator.Enums;

namespace Belsator.Interfaces
{
    /// <summary>
    /// Compared with ITarget it adds DevType, OpenComPort, CloseComPort and SetSerialNumber, and
    /// lacks PortName, ModuleAddress, ModuleNumber, ActualChannel, the port event and the channel
    /// activation methods.
    /// </summary>
    public interface ICalibTarget
    {
        IBelsatorCom BelsatorCom { get; }
        IHardwareConfiguration BelsatorHardware { get; }
        IReleaseInformation BelsatorRelease { get; }
        int ChannelCnt { get; }
        ComType ComType { get; }
        DeviceType DevType { get; }
        string ModuleName { get; }
        string SerialNumber { get; }

        void CloseComPort();
        void OpenComPort();
        void SetSerialNumber(string serialNumber);
    }
}
