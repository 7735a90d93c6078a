/*
 * One measuring channel of a module: number, name, active flag, read type and latest value.
 */
using Belsator.Enums;
using System.Collections;

namespace Belsator.Interfaces
{
    public interface IChannel
    {
        bool Active { get; set; }
        string Name { get; }
        int Number { get; }
        ReadType ReadType { get; set; }
        string SerialNum { get; }
        short? Value { get; set; }

        bool ResetName();
        void SetChannelEnabled(BitArray bitArray);
        bool SetName(string newName);
    }
}
