/*
 * Builds the text command that asks for a spectrum section and parses the reply into points.
 * TryBuildCommand stores the start position and ParseResponse uses it as the x of the first point,
 * so the command must be built before its reply is parsed. The reply's data part is cut into
 * fixed-width chunks: 3 hex characters each, or 2 characters from a 64-symbol alphabet for any
 * other format.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Enums;
using Belsator.Logging;

namespace Belsator.Device.Models.Ascii
{
    public class SpectrumReadHandler : IReadCommandHandler<List<Point>>
    {
        private readonly ValueFormat _format;
        /// <summary>
        /// Set only by TryBuildCommand and read by ParseResponse, so one instance serves one
        /// request at a time.
        /// </summary>
        private int _position;

        public SpectrumReadHandler() : this(ValueFormat.Auto) { }

        public SpectrumReadHandler(ValueFormat format)
        {
            _format = format;
        }

        public RspState ParseResponse(string response, out List<Point> result)
        {
            result = null;
            List<Point> values = null;

            try
            {
                string data = GetDataString(response);

                if (_format == ValueFormat.Hex)
                {
                    int len = 3;
                    values = new List<Point>(56);
                    for (int i = 0; i < data.Length; i += len)
                    {
                        // Substring throws when the data length is not a multiple of 3, and Parse
                        // when a chunk is not hex; the catch then returns Exception. For example,
                        // "0FF" gives 255.
                        values.Add(new Point(_position + values.Count, int.Parse(data.Substring(i, len), NumberStyles.HexNumber, CultureInfo.InvariantCulture)));
                    }
                }
                else
                {
                    int len = 2;
                    values = new List<Point>(68);
                    for (int i = 0; i < data.Length; i += len)
                    {
                        // Any format other than Hex, including Auto, takes this branch.
                        if (TryParse2Char(data.Substring(i, len), out int p))
                            values.Add(new Point(_position + values.Count, p));
                    }
                }

                result = values;
                return RspState.Valid;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                return RspState.Exception;
            }
        }

        public bool TryBuildCommand(Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            // Expect 2 parameters: int defDerivation, int position
            if (parameters.Length == 2)
            {
                object p0 = parameters[0];
                object p1 = parameters[1];

                if (p0 is int defDerivation && p1 is int position)
                {
                    // The position is kept for the matching ParseResponse call; a failed build
                    // leaves the earlier position in place.
                    _position = position;

                    command = Belsator.Device.Utilities.AsciiCommandToString.GetString(cmd, addr, defDerivation, position);
                    return true;
                }
            }

            Logger.WriteWarning("SpectrumReadHandler: Invalid parameter combination.");
            return false;
        }

        private const string Base64Chars =
            "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

        private static bool TryParse2Char(string s, out int value)
        {
            value = 0;
            if (string.IsNullOrEmpty(s) || s.Length != 2)
                return false;

            int i1 = Base64Chars.IndexOf(s[0]);
            int i2 = Base64Chars.IndexOf(s[1]);
            if (i1 < 0 || i2 < 0)
                return false;

            // Each character gives 6 bits, so values run from 0 to 4095. For example, "BA" gives
            // 1·64 + 0 = 64.
            value = (i1 << 6) | i2;
            return true;
        }

        private string GetDataString(string sRsp)
        {
            int posStart = sRsp.IndexOf("#");
            if (posStart == -1) return sRsp;
            // Drops the "#" and the three characters after it. A reply without "#" is parsed
            // whole.
            return sRsp.Remove(0, posStart + 4);
        }
    }
}
