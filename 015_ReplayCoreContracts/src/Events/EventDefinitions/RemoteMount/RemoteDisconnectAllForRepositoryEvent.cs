/*
 * Warning-level event, enabled by default, that differs from its sibling remote mount events by
 * using container scope rather than repository scope.
 */
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RemoteMount
{
    [Event(EventLevel.Warning, EventScope.Container, EnabledByDefault = true)]
    public class RemoteDisconnectAllForRepositoryEvent : EventBase<RemoteMountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RemoteDisconnectAllForRepositoryEvent;
    }
}
