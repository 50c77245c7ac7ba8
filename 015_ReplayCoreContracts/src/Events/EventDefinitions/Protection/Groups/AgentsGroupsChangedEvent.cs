/*
 * Declares an unscoped Info event for agent group changes. It is disabled by default and reported
 * under a fixed Windows event log ID.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Groups
{
    [Event(EventLevel.Info, EventScope.Unscoped, EnabledByDefault = false)]
    public class AgentsGroupsChangedEvent : EventBase<AgentsGroupEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentsGroupsChangedEvent; }
        }
    }
}
