/*
 * A module of the main window: a target with its channel list, visibility and profile.
 */
using System.Collections.Generic;

namespace Belsator.Interfaces
{
    public interface IAssistentTarget : ITarget
    {
        List<IChannel> ChannelList { get; }
        bool Visible { get; }

        void Reset();
        void Set(IDeviceProfile profile);
    }
}
