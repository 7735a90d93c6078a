/*
 * A read handler builds the request line of one command and parses the data line of its reply
 * into the result type T. CommandSetBase.TryGetReadHandler finds a handler by command and T.
 */
using Belsator.Enums;
using System;

namespace Belsator.Device.Models.Ascii.CommandSets
{
    public interface IReadCommandHandler<T>
    {
        bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters);

        RspState ParseResponse(string response, out T result);
    }
}
