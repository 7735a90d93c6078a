/*
 * Orders calibration points by rising edge, the order the device expects its table in.
 */
using Belsator.Interfaces;
using System.Collections.Generic;

namespace Belsator.Utilities
{
    public class CalibPointComp : IComparer<ICalibPoint>
    {
        public int Compare(ICalibPoint x, ICalibPoint y)
        {
            return x.Edge.CompareTo(y.Edge);
        }
    }
}
