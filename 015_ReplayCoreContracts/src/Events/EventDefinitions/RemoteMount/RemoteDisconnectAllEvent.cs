/*
 * Warning-level repository-scoped event, enabled by default, carrying RemoteMountEventDetailsInfo
 * and mapped to the RemoteDisconnectAllEvent log id.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RemoteMount
{
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class RemoteDisconnectAllEvent : EventBase<RemoteMountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RemoteDisconnectAllEvent;
    }
}
