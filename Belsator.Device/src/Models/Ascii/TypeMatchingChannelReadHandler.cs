/*
 * Builds the request for a second-generation channel read, "?76 2" or, with a second number,
 * "?01 2 1", and parses the reply by the channel asked for: channel 0 answers with the values of
 * all channels separated by single spaces, any other channel with one value. Temperatures and
 * edges come as "<flag> <value>" with flag "1" for new, a signal strength as a decimal byte.
 * TryBuildCommand keeps the channel for the matching ParseResponse, so one instance serves one
 * request at a time, like SpectrumReadHandler.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Records;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Logging;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Models.Ascii
{
    public class TypeMatchingChannelReadHandler<T> : IReadCommandHandler<T>
    {
        private int _channel;

        public bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length == 1 && parameters[0] is int channel)
            {
                _channel = channel;
                command = AsciiCommandToString.GetString(cmd, addr, channel);
                return true;
            }

            if (parameters.Length == 2 && parameters[0] is int ch && parameters[1] is int parameter)
            {
                _channel = ch;
                command = AsciiCommandToString.GetString(cmd, addr, ch, parameter);
                return true;
            }

            Logger.WriteWarning("TypeMatchingChannelReadHandler: Expected an int channel and at most one int parameter.");
            return false;
        }

        public RspState ParseResponse(string response, out T result)
        {
            result = default;

            try
            {
                string[] chars = GetDataString(response).Split(' ');
                object value;

                if (_channel == 0)
                {
                    var list = chars.Select(x => short.TryParse(x, out short s) ? s : (short?)null).ToList();

                    if (typeof(T) == typeof(IReadTempResult))
                        value = new TempList(list);
                    else if (typeof(T) == typeof(IReadEdgeResult))
                        value = new EdgeList(list);
                    else if (typeof(T) == typeof(IReadSignalResult))
                        value = new SignalList(list);
                    else
                        return Unsupported();
                }
                else if (typeof(T) == typeof(IReadSignalResult))
                    value = new SignalSingle(Convert.ToByte(chars[chars.Length - 1]));
                else
                {
                    if (chars.Length != 2)
                        throw new FormatException($"<flag> <value> expected, got {chars.Length} values");

                    if (typeof(T) == typeof(IReadTempResult))
                        value = new TempSingle(Convert.ToInt16(chars[1]), chars[0] == "1");
                    else if (typeof(T) == typeof(IReadEdgeResult))
                        value = new EdgeSingle(Convert.ToUInt16(chars[1]), chars[0] == "1");
                    else
                        return Unsupported();
                }

                result = (T)value;
                return RspState.Value;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                return RspState.DataErr;
            }
        }

        private static RspState Unsupported()
        {
            Logger.WriteWarning($"TypeMatchingChannelReadHandler: Unsupported result type: {typeof(T).Name}");
            return RspState.DataErr;
        }

        private static string GetDataString(string sRsp)
        {
            int posStart = sRsp.IndexOf('#');
            if (posStart == -1) return sRsp;
            return sRsp.Remove(0, posStart + 4);
        }
    }
}
