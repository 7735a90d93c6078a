/*
 * Builds the request for a read that takes one number, mostly the channel ("?75 2"), and parses
 * the data line by the result type T. Per-channel values may come with the channel echoed in front
 * ("2 FFE7"), so single values are taken from the last token: a byte in decimal, a short offset
 * and a BitArray byte in hex. A new value is "<flag> <value>" with flag "1" for new, limits are
 * "<channel> <min> <max>" in hex, calibration points hex pairs "<edge> <temp> ...", a relay logic
 * "<relay> <logic byte> <channel byte>" in hex, and lists are split at single spaces.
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
    public class TypeMatchingReadHandlerWithParam<T> : IReadCommandHandler<T>
    {
        /// <summary>
        /// Kept for the table it is registered in; both versions end the offset reply with the
        /// value as a hex short.
        /// </summary>
        private readonly ProtocolVersion _version;

        public TypeMatchingReadHandlerWithParam() : this(ProtocolVersion.V1) { }

        public TypeMatchingReadHandlerWithParam(ProtocolVersion version)
        {
            _version = version;
        }

        public bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length != 1 || !(parameters[0] is int parameter))
            {
                Logger.WriteWarning("TypeMatchingReadHandlerWithParam: Expected exactly one int parameter.");
                return false;
            }

            command = AsciiCommandToString.GetString(cmd, addr, parameter);
            return true;
        }

        public RspState ParseResponse(string response, out T result)
        {
            result = default;

            try
            {
                string[] chars = GetDataString(response).Split(' ');
                string last = chars[chars.Length - 1];
                object value;

                if (typeof(T) == typeof(byte))
                    value = Convert.ToByte(last);
                else if (typeof(T) == typeof(short))
                    // "FFE7" gives -25.
                    value = Convert.ToInt16(last, 16);
                else if (typeof(T) == typeof(BitArray))
                    value = new BitArray(new[] { Convert.ToByte(last, 16) });
                else if (typeof(T) == typeof(INewValue<short>))
                    value = new NewShortValue(Convert.ToInt16(ExpectTokens(chars, 2)[1]), chars[0] == "1");
                else if (typeof(T) == typeof(INewValue<ushort>))
                    value = new NewUShortValue(Convert.ToUInt16(ExpectTokens(chars, 2)[1]), chars[0] == "1");
                else if (typeof(T) == typeof(ILimits<short>))
                    // The first token echoes the channel; Limits takes the maximum first.
                    value = new Limits<short>(Convert.ToInt16(ExpectTokens(chars, 3)[2], 16), Convert.ToInt16(chars[1], 16));
                else if (typeof(T) == typeof(List<ICalibPoint>))
                {
                    // An odd token count runs past the end and fails the whole table.
                    var points = new List<ICalibPoint>();
                    for (int i = 0; i < chars.Length; i += 2)
                    {
                        points.Add(new CalibPoint(Convert.ToUInt32(chars[i], 16), Convert.ToInt16(chars[i + 1], 16)));
                    }
                    value = points;
                }
                else if (typeof(T) == typeof(List<ushort>))
                    value = chars.Select(x => Convert.ToUInt16(x)).ToList();
                else if (typeof(T) == typeof(IRelayLogic))
                {
                    // Logic byte as RelayLogicHandler writes it: bit 7 inverted, bit 6 AND, bits 0-5
                    // the logic type; the channel byte has channel 1 in bit 0.
                    byte type = Convert.ToByte(chars[chars.Length - 2], 16);
                    value = new RelayLogic((LogicRelayType)(type & 0x3F), new BitArray(new[] { Convert.ToByte(last, 16) }), (type & 0x40) != 0, (type & 0x80) != 0);
                }
                else
                {
                    Logger.WriteWarning($"TypeMatchingReadHandlerWithParam: Unsupported result type: {typeof(T).Name}");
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

        private static string[] ExpectTokens(string[] chars, int count)
        {
            if (chars.Length != count)
                throw new OutOfRangeException("chars.Length", chars.Length, $"{count} values expected");
            return chars;
        }

        private static string GetDataString(string sRsp)
        {
            int posStart = sRsp.IndexOf('#');
            if (posStart == -1) return sRsp;
            return sRsp.Remove(0, posStart + 4);
        }
    }
}
