/*
 * Reads and writes a channel's calibration table (edge/temperature points).
 */
using Belsator.Enums;
using System.Collections.Generic;

namespace Belsator.Interfaces
{
    public interface IBelsatorComCalibExtension
    {
        RspState GetCalibrationLUT(int channel, out List<ICalibPoint> values);
        RspState SetCalibrationLUT(int channel, List<ICalibPoint> values);
    }
}
