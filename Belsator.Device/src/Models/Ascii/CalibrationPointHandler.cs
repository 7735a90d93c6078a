/*
 * Builds the write command for a channel's calibration table from an int channel and a list of
 * calibration points. The list becomes one string of hex pairs, which goes to
 * AsciiCommandToString.SetString. A wrong count, a wrong type, a null or empty list, or a null
 * element logs a warning and returns false with command null.
 */
using Belsator.Device.Models.Ascii.CommandSets;
using Belsator.Device.Utilities;
using Belsator.Interfaces;
using Belsator.Logging;
using Belsator.Utilities;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Belsator.Device.Models.Ascii
{
    public class CalibrationPointHandler : IWriteCommandHandler
    {
        public bool TryBuildCommand(System.Enum cmd, int addr, out string command, params object[] parameters)
        {
            command = null;

            if (parameters.Length != 2)
            {
                Logger.WriteWarning("CalibrationPointHandler: TryBuildCommand requires 2 parameters.");
                return false;
            }

            if (parameters[0] is not int channel || parameters[1] is not List<ICalibPoint> values)
            {
                Logger.WriteWarning("CalibrationPointHandler: TryBuildCommand parameter types must be (int, List<ICalibPoint>).");
                return false;
            }

            if (TryGetHexUShortCalibPointValues(values, out string str))
            {
                command = AsciiCommandToString.SetString(cmd, addr, channel, str);
                return true;
            }

            command = null;
            return false;
        }

        private bool TryGetHexUShortCalibPointValues(List<ICalibPoint> list, out string value)
        {
            value = null;

            if (list == null || list.Count == 0)
            {
                Logger.WriteWarning("CalibrationPointHandler: Calib point list is null or empty.");
                return false;
            }

            if (list.Any(cp => cp == null))
            {
                Logger.WriteWarning("CalibrationPointHandler: Calib point list contains null elements.");
                return false;
            }

            // Sorts the caller's list in place with CalibPointComp before formatting, so the list
            // passed in is reordered after a successful call.
            list.Sort(new CalibPointComp());

            System.Text.StringBuilder sb = new StringBuilder();
            foreach (ICalibPoint item in list)
            {
                // Each point adds a space, then Edge and Temp as at least four uppercase hex
                // digits; for example, Edge 300 and Temp 25 give " 012C 0019".
                sb.AppendFormat(" {0:X4} {1:X4}", item.Edge, item.Temp);
            }
            // TrimStart with an empty char array strips leading white space, which removes only
            // the first point's space: " 012C 0019 0190 0032" becomes "012C 0019 0190 0032".
            value = sb.ToString().TrimStart(new char[0]);
            return true;
        }
    }
}
