/*
 * The stored setup of one module in a profile: its visibility and its channel names.
 */
using System.Collections.Generic;

namespace Belsator.Interfaces
{
    public interface IDeviceProfile
    {
        List<string> Channel { get; }
        bool Visible { get; }
    }
}
