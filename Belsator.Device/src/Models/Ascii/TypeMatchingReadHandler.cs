/*
 * Builds the request for a device-wide read without arguments and parses the data line by the
 * result type T, like the reply parsers of the first AsciiCom: text as it stands; byte and ushort
 * in the handler's number base; bool true only for "1"; a BitArray from one hex byte (Hex, 8 bits)
 * or from a decimal UInt16 (Decimal, 16 bits); lists split at single spaces; a pair of hex bytes;
 * date and time as seven decimal fields; a log configuration as decimal mode and hex interval.
 * A reply that does not fit gives DataErr with result left at its default.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Enums;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Belsator.Device.Models.Ascii
{
    public class TypeMatchingReadHandler<T> : IReadCommandHandler<T>
    {
        private readonly ValueFormat _format;

        public TypeMatchingReadHandler() : this(ValueFormat.Decimal) { }

        public TypeMatchingReadHandler(ValueFormat format)
        {
            _format = format;
        }

        public bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length != 0)
            {
                Logger.WriteWarning("TypeMatchingReadHandler: Expected no parameters.");
                return false;
            }

            command = AsciiCommandToString.GetString(cmd, addr);
            return true;
        }

        public RspState ParseResponse(string response, out T result)
        {
            result = default;

            try
            {
                string data = GetDataString(response);
                int numberBase = _format == ValueFormat.Hex ? 16 : 10;
                object value;

                if (typeof(T) == typeof(string))
                    value = data;
                else if (typeof(T) == typeof(byte))
                    value = Convert.ToByte(data, numberBase);
                else if (typeof(T) == typeof(ushort))
                    value = Convert.ToUInt16(data, numberBase);
                else if (typeof(T) == typeof(bool))
                    value = data == "1";
                else if (typeof(T) == typeof(BitArray))
                    // Hex: one byte, "0F" sets bits 0 to 3. Decimal: a UInt16, "42304" gives 16 bits
                    // with bit 0 as the lowest bit.
                    value = _format == ValueFormat.Hex ? new BitArray(new[] { Convert.ToByte(data, 16) })
                                                       : new BitArray(BitConverter.GetBytes(Convert.ToUInt16(data)));
                else if (typeof(T) == typeof(List<short?>))
                    // A token that does not parse becomes null, so every value keeps its position.
                    value = data.Split(' ').Select(x => short.TryParse(x, out short s) ? s : (short?)null).ToList();
                else if (typeof(T) == typeof(List<ushort>))
                    // Unlike the nullable list, one bad token fails the whole list.
                    value = data.Split(' ').Select(x => Convert.ToUInt16(x)).ToList();
                else if (typeof(T) == typeof(AnalogOutputType))
                    value = (AnalogOutputType)Convert.ToInt32(data);
                else if (typeof(T) == typeof(Tuple<BitArray, BitArray>))
                {
                    var chars = ExpectTokens(data, 2);
                    value = new Tuple<BitArray, BitArray>(new BitArray(new[] { Convert.ToByte(chars[0], 16) }), new BitArray(new[] { Convert.ToByte(chars[1], 16) }));
                }
                else if (typeof(T) == typeof(DateTime))
                {
                    // YY MM WD DD hh mm ss, as TypeMatchingWriteHandler sends it; the weekday is
                    // skipped because DateTime works it out itself.
                    var chars = ExpectTokens(data, 7);
                    value = new DateTime(2000 + Convert.ToInt32(chars[0]), Convert.ToInt32(chars[1]), Convert.ToInt32(chars[3]), Convert.ToInt32(chars[4]), Convert.ToInt32(chars[5]), Convert.ToInt32(chars[6]));
                }
                else if (typeof(T) == typeof(ILogConfig))
                {
                    var chars = ExpectTokens(data, 2);
                    value = new LogConfig(Convert.ToUInt16(chars[0]), Convert.ToUInt16(chars[1], 16));
                }
                else
                {
                    Logger.WriteWarning($"TypeMatchingReadHandler: Unsupported result type: {typeof(T).Name}");
                    return RspState.DataErr;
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

        private static string[] ExpectTokens(string data, int count)
        {
            var chars = data.Split(' ');
            if (chars.Length != count)
                throw new OutOfRangeException("chars.Length", chars.Length, $"{count} values expected");
            return chars;
        }

        /// <summary>
        /// Drops everything up to the '#' and the three characters after it ("#40 FTM2" gives
        /// "FTM2"); a line without '#' is data as a whole.
        /// </summary>
        private static string GetDataString(string sRsp)
        {
            int posStart = sRsp.IndexOf('#');
            if (posStart == -1) return sRsp;
            return sRsp.Remove(0, posStart + 4);
        }
    }
}
