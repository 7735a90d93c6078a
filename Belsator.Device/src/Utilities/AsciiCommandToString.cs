/*
 * Turns an enum member into one line of the instrument's text protocol. Each line is an optional
 * address prefix, then a '?' marker (Get methods) or ':' marker (Set methods) with the member's
 * Description() text, then arguments separated by spaces. Every overload handles addr the same
 * way. Callers choose a method by marker and argument count, and the static types of the arguments
 * decide whether each number is written in decimal or hex.
 */
using Belsator.Enums;
using System;

namespace Belsator.Device.Utilities
{
    public static class AsciiCommandToString
    {
        /// <summary>
        /// An address above zero adds "A", the address as uppercase hex of at least two digits, and
        /// a space, so addr 10 gives "A0A ?" followed by the description. Zero or a negative
        /// address drops the prefix entirely.
        /// </summary>
        public static string GetString(this Enum value, int addr)
        {
            if (addr > 0)
                return string.Format("A{0:X2} ?{1:D2}", addr, value.Description());
            else
                return string.Format("?{0:D2}", value.Description());
        }
        public static string GetString(this Enum value, int addr, int parameter)
        {
            if (addr > 0)
                return string.Format("A{0:X2} ?{1:D2} {2}", addr, value.Description(), parameter);
            else
                return string.Format("?{0:D2} {1}", value.Description(), parameter);
        }
        /// <summary>
        /// Both numbers are written in decimal with single spaces between them.
        /// </summary>
        public static string GetString(this Enum value, int addr, int parameter, int parameter2)
        {
            if (addr > 0)
                return string.Format("A{0:X2} ?{1:D2} {2} {3}", addr, value.Description(), parameter, parameter2);
            else
                return string.Format("?{0:D2} {1} {2}", value.Description(), parameter, parameter2);
        }
        /// <summary>
        /// The value is uppercase hex padded to two digits: parameter 10 gives "0A", 255 gives "FF"
        /// and 300 gives "12C", since X2 sets only a minimum width.
        /// </summary>
        public static string SetHexString(this Enum value, int addr, int parameter)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2:X2}", addr, value.Description(), parameter);
            else
                return string.Format(":{0:D2} {1:X2}", value.Description(), parameter);
        }
        /// <summary>
        /// Only the last argument is hex and the first stays decimal, so parameter 3 with
        /// parameter2 26 gives "3 1A".
        /// </summary>
        public static string SetHexString(this Enum value, int addr, int parameter, int parameter2)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2} {3:X2}", addr, value.Description(), parameter, parameter2);
            else
                return string.Format(":{0:D2} {1} {2:X2}", value.Description(), parameter, parameter2);
        }
        /// <summary>
        /// A short last argument selects this overload over the int one. A negative short prints
        /// its 16-bit two's complement, so -1 gives "FFFF" where the int overload would give
        /// "FFFFFFFF".
        /// </summary>
        public static string SetHexString(this Enum value, int addr, int parameter, short parameter2)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2} {3:X2}", addr, value.Description(), parameter, parameter2);
            else
                return string.Format(":{0:D2} {1} {2:X2}", value.Description(), parameter, parameter2);
        }
        /// <summary>
        /// The first number is decimal and the two shorts are hex.
        /// </summary>
        public static string SetHexString(this Enum value, int addr, int parameter, short parameter2, short parameter3)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2} {3:X2} {4:X2}", addr, value.Description(), parameter, parameter2, parameter3);
            else
                return string.Format(":{0:D2} {1} {2:X2} {3:X2}", value.Description(), parameter, parameter2, parameter3);
        }
        /// <summary>
        /// With two short arguments this overload is the best match, so the first value is written
        /// in hex here, unlike the int, short overload, which writes it in decimal.
        /// </summary>
        public static string SetHexString(this Enum value, int addr, short parameter, short parameter2)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2:X2} {3:X2}", addr, value.Description(), parameter, parameter2);
            else
                return string.Format(":{0:D2} {1:X2} {2:X2}", value.Description(), parameter, parameter2);
        }
        /// <summary>
        /// Same layout as SetHexString with one value, but the number stays decimal.
        /// </summary>
        public static string SetString(this Enum value, int addr, int parameter)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2}", addr, value.Description(), parameter);
            else
                return string.Format(":{0:D2} {1}", value.Description(), parameter);
        }
        /// <summary>
        /// The text is inserted unchanged, with no quoting or escaping, and a null string is
        /// formatted as empty.
        /// </summary>
        public static string SetString(this Enum value, int addr, string parameter)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2}", addr, value.Description(), parameter);
            else
                return string.Format(":{0:D2} {1}", value.Description(), parameter);
        }
        public static string SetString(this Enum value, int addr, int parameter, string parameter2)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2} {3}", addr, value.Description(), parameter, parameter2);
            else
                return string.Format(":{0:D2} {1} {2}", value.Description(), parameter, parameter2);
        }
        /// <summary>
        /// Two int values are both written in decimal; use SetHexString for a hex last value.
        /// </summary>
        public static string SetString(this Enum value, int addr, int parameter, int parameter2)
        {
            if (addr > 0)
                return string.Format("A{0:X2} :{1:D2} {2} {3}", addr, value.Description(), parameter, parameter2);
            else
                return string.Format(":{0:D2} {1} {2}", value.Description(), parameter, parameter2);
        }
    }
}
