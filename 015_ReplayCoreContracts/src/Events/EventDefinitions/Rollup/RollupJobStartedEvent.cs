/*
 * Defines the Informational event for a started rollup job, linked through ParentEventType to
 * BackgroundJobStartedEvent. Its empty details class only gives the base members their own
 * contract name.
 */
using System.Runtime.Serialization;

using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollup
{
    [DataContract(Name = "rollupJobStartedEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class RollupJobStartedEventDetailsInfo : EventDetailsInfo
    {

    }

    [Event(level: EventLevel.Informational, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class RollupJobStartedEvent : EventBase<RollupJobStartedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RollupJobStartedEvent; } }
    }
}
