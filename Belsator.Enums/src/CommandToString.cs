/*
 * Builds text command lines from a Command. Every method takes the two-character code from the
 * Command's Description attribute and puts "?" before it for a query (GetString) or ":" for a
 * setting (SetString, SetHexString). The parameters follow, each after a single space. An address
 * above zero adds a leading "A" plus the address as at least two uppercase hex digits and a space.
 * A zero or negative address sends the line without that prefix.
 */
using System.ComponentModel;
using static Belsator.Enums.EnumerationExtension;

namespace Belsator.Enums
{
    public static class CommandToString
    {

        /// <summary>
        /// Example: GET_CH_TMP with addr 10 gives "A0A ?03"; with addr 0 it gives "?03".
        /// </summary>
        public static string GetString(this Command value, int addr)
        {
            if (addr > 0)
                return $"A{addr:X2} ?{value.Description():D2}";           
            else
                return $"?{value.Description():D2}";
        }

        /// <summary>
        /// Parameters go out in decimal, e.g. GET_CH_TMP, addr 1, parameter 3 gives "A01 ?03 3".
        /// </summary>
        public static string GetString(this Command value, int addr, int parameter)
        {
            if (addr > 0)
                return $"A{addr:X2} ?{value.Description():D2} {parameter}"; 
            else
                return $"?{value.Description():D2} {parameter}";
        }

        public static string GetString(this Command value,  int addr, int parameter, int parameter2)
        {
            if (addr > 0)
                return $"A{addr:X2} ?{value.Description():D2} {parameter} {parameter2}";
            else
                return $"?{value.Description():D2} {parameter} {parameter2}"; 
        }

        /// <summary>
        /// Only the parameter is hex here, with at least two uppercase digits. SET_RELAIS_OUT, addr
        /// 0, parameter 255 gives ":82 FF", and 300 gives ":82 12C", since X2 sets a minimum width,
        /// not a limit.
        /// </summary>
        public static string SetHexString(this Command value, int addr, int parameter)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter:X2}";
            else
                return $":{value.Description():D2} {parameter:X2}";
        }

        /// <summary>
        /// The first parameter stays decimal and only the second is hex, so parameter 2 and
        /// parameter2 10 give "... 2 0A".
        /// </summary>
        public static string SetHexString(this Command value, int addr, int parameter, int parameter2)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter} {parameter2:X2}";
            else
                return $":{value.Description():D2} {parameter} {parameter2:X2}";
        }

        /// <summary>
        /// A negative short shows as four hex digits of its two's complement, e.g. -1 gives FFFF,
        /// where an int -1 in the overload above gives FFFFFFFF.
        /// </summary>
        public static string SetHexString(this Command value, int addr, int parameter, short parameter2)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter} {parameter2:X2}";
            else
                return $":{value.Description():D2} {parameter} {parameter2:X2}";
        }

        /// <summary>
        /// The first parameter stays decimal; both shorts are written as hex.
        /// </summary>
        public static string SetHexString(this Command value, int addr, int parameter, short parameter2, short parameter3)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter} {parameter2:X2} {parameter3:X2}";
            else
                return $":{value.Description():D2} {parameter} {parameter2:X2} {parameter3:X2}";
        }


      

        public static string SetString(this Command value, int addr, int parameter)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter}";
            else
                return $":{value.Description():D2} {parameter}";
        }

        /// <summary>
        /// The string parameter goes in as given; a null one becomes empty text, leaving the line
        /// ending in a space.
        /// </summary>
        public static string SetString(this Command value, int addr, string parameter)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter}";
            else
                return $":{value.Description():D2} {parameter}";
        }

        public static string SetString(this Command value, int addr, int parameter, string parameter2)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter} {parameter2}";
            else
                return $":{value.Description():D2} {parameter} {parameter2}";
        }

        public static string SetString(this Command value, int addr, int parameter, int parameter2)
        {
            if (addr > 0)
                return $"A{addr:X2} :{value.Description():D2} {parameter} {parameter2}";
            else
                return $":{value.Description():D2} {parameter} {parameter2}";
        }
    }
}
