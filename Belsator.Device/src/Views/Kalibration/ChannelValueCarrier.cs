/*
 * Bundles a list of nullable short values with a list of ushort values in one struct; the
 * constructor keeps both list references as passed, so later changes to either list show through
 * the properties.
 */
using System.Collections.Generic;
using Belsator.Device.Utilities;
using Belsator.Interfaces;
using Belsator.Models;

namespace Belsator.Device.Views.Kalibration
{
    public struct ChannelValueCarrier
    {
        public ChannelValueCarrier(List<short?> temp, List<ushort> intTimes)
        {
            this.IntTimes = intTimes;
            this.TempValues = temp;
        }

        public List<ushort> IntTimes { get; }
        public List<short?> TempValues { get; }
    }
}
