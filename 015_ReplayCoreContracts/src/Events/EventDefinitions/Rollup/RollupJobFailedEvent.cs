/*
 * Defines the Error event for a failed rollup job, linked through ParentEventType to
 * BackgroundJobFailedEvent. Its details class adds no members but gives the payload its own
 * contract name.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollup
{
    [DataContract(Name = "rollupJobFailedDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class RollupJobFailedEventDetailsInfo : EventDetailsInfo
    {
    }

    [Event(level: EventLevel.Error, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class RollupJobFailedEvent : EventBase<RollupJobFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RollupJobFailedEvent; } }
    }
}
