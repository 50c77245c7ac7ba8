/*
 * Defines the event types raised around dismounting and mounting Exchange databases during a
 * rollback, and all of them share one details contract. The constructor ties each event to a
 * single agent and job, and the database name is set afterwards through its property. Each event
 * class fixes only its severity, scope and Windows event log id, and the rest comes from
 * EventBase.
 */
using System;

using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Exchange
{
    [DataContract(Name = "exchangeRemountEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class ExchangeRemountEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Builds AgentIds with exactly one entry, the given agentId. DatabaseName is not set here
        /// and stays null until a caller assigns it.
        /// </summary>
        public ExchangeRemountEventDetailsInfo(Guid agentId, Guid jobId)
        {
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            JobId = jobId;
        }

        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }
    }

    /// <summary>
    /// Failures are declared at Error level and successes at Informational. All five events are in
    /// the Rollback scope and enabled by default.
    /// </summary>
    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class DismountFailedEvent : EventBase<ExchangeRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DismountFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class DismountSucceededEvent : EventBase<ExchangeRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DismountSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class MountFailedEvent : EventBase<ExchangeRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.MountFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class MountSucceededEvent : EventBase<ExchangeRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.MountSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class MountBackFailedEvent : EventBase<ExchangeRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.MountBackFailedEvent; } }
    }
}
