/*
 * A write handler builds the request line of one command from the values to write; the reply is
 * only the acknowledgement that AsciiCom.Send checks.
 */
using System;

namespace Belsator.Device.Models.Ascii.CommandSets
{
    public interface IWriteCommandHandler
    {
        bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters);
    }
}
