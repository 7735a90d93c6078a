/*
 * What the background search asks of a port while it walks the bus addresses: identify the module
 * at BusAddr, then move on with SetNextAddr.
 */
using Belsator.Enums;
using System.Collections;

namespace Belsator.Interfaces
{
    public interface IBelsatorComFinder
    {
        byte BusAddr { get; }
        ComType CommunicationType { get; }

        void Close(bool userClosed = false);
        bool GetAnalogAck();
        RspState GetChannelNumber(out byte value);
        RspState GetFirmwareRelease(out string value);
        RspState GetHardwareConfiguration(out BitArray value);
        RspState GetLibraryRelease(out string value);
        bool GetLoggingAck();
        RspState GetModelName(out string value);
        bool GetRelayAck();
        RspState GetSerialNumber(out string value);
        void Open();
        void Reassign();
        bool SetNextAddr();
    }
}
