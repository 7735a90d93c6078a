/*
 * A found module as the settings, calibration and spectrum windows and the port list see it.
 */
using Belsator.Enums;
using System;
using System.Collections;
using System.Threading.Tasks;

namespace Belsator.Interfaces
{
    /// <summary>
    /// Unlike ICalibTarget it carries the port name, bus address, module number and actual channel,
    /// and it can switch channels on and off.
    /// </summary>
    public interface ITarget
    {
        int ActualChannel { get; }
        IBelsatorCom BelsatorCom { get; }
        IHardwareConfiguration BelsatorHardware { get; }
        IReleaseInformation BelsatorRelease { get; }
        int ChannelCnt { get; }
        ComType ComType { get; }
        byte ModuleAddress { get; }
        string ModuleName { get; }
        byte ModuleNumber { get; }
        string PortName { get; }
        string SerialNumber { get; }

        event EventHandler<ISerialPortState> PortUpdated;

        void ActivateAllChannels();
        void RestoreChannelSetup(BitArray setup);
        string ToFileString();
        /// <summary>
        /// Returns an IComResult whose IsSuccess, ShowMessage and LogMessage a caller can pass
        /// straight to Logger.ShowError(IComResult).
        /// </summary>
        Task<IComResult> TryActivateOneChannelAsync(int chNum);
    }
}
