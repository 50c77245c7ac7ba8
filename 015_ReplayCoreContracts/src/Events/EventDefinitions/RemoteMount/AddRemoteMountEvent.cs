/*
 * Warning-level repository-scoped event, enabled by default, carrying RemoteMountEventDetailsInfo
 * with its own Windows event log id.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RemoteMount
{
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class AddRemoteMountEvent : EventBase<RemoteMountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.AddRemoteMountEvent;
    }
}
