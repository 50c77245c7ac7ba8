/*
 * Warning-level repository-scoped event, enabled by default, using RemoteMountEventDetailsInfo and
 * its own RemoteDisconnectAllForAgentEvent log id.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RemoteMount
{
    [Event(EventLevel.Warning, EventScope.Repository, EnabledByDefault = true)]
    public class RemoteDisconnectAllForAgentEvent : EventBase<RemoteMountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RemoteDisconnectAllForAgentEvent;
    }
}
