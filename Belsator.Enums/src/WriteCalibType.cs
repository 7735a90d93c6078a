/*
 * Ways to write calibration data: None, OverWrite or Append. None is 0 and the default.
 */
namespace Belsator.Enums
{
    /// <summary>
    /// Allow to select various calibration sets
    /// </summary>
    public enum WriteCalibType
    {
        None,
        OverWrite,
        Append
    }
}
