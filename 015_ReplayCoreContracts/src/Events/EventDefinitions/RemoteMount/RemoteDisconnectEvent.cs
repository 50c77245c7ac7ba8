/*
 * Warning-level repository-scoped event, enabled by default, carrying RemoteMountEventDetailsInfo
 * under the RemoteDisconnectEvent Windows log id.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RemoteMount
{
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class RemoteDisconnectEvent : EventBase<RemoteMountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RemoteDisconnectEvent;
    }
}
