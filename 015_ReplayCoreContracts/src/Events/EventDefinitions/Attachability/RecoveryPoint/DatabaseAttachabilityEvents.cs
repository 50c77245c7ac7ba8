/*
 * Defines the events for a per-database attachability check on a recovery point, with a payload
 * that names the database, its instance and the recovery point. The started, finished, failed and
 * canceled events share that payload and link to the matching generic background job event through
 * ParentEventType. All four are disabled by default, including the Error-level failure event. The
 * skipped variant extends the payload with a reason and a single agent id, and it is the only
 * event here that is enabled by default.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Attachability.RecoveryPoint
{
    [DataContract(Name = "databaseAttachabilityEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DatabaseAttachabilityEventDetailsInfo: EventDetailsInfo
    {
        /// <summary>
        /// Stores the three names without checks and leaves the inherited AgentIds untouched; only
        /// the skipped subclass fills it.
        /// </summary>
        public DatabaseAttachabilityEventDetailsInfo(string databaseName, string instanceName, string recoveryPointName)
        {
            DatabaseName = databaseName;
            InstanceName = instanceName;
            RecoveryPointName = recoveryPointName;
        }

        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }

        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }
    }

    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class DatabaseAttachabilityStartedEvent : EventBase<DatabaseAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DatabaseAttachabilityStartedEvent; } }
    }

    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class DatabaseAttachabilityFinishedEvent : EventBase<DatabaseAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DatabaseAttachabilityFinishedEvent; } }
    }

    [Event(EventLevel.Error, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class DatabaseAttachabilityFailedEvent : EventBase<DatabaseAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DatabaseAttachabilityFailedEvent; } }
    }

    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class DatabaseAttachabilityCanceledEvent : EventBase<DatabaseAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DatabaseAttachabilityCanceledEvent; } }
    }

    [DataContract(Name = "databaseAttachabilitySkippedEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DatabaseAttachabilitySkippedEventDetailsInfo : DatabaseAttachabilityEventDetailsInfo
    {
        /// <summary>
        /// Passes the three names to the base constructor first, then adds the agent and the
        /// reason, so a skipped payload carries every base field plus SkipReason.
        /// </summary>
        public DatabaseAttachabilitySkippedEventDetailsInfo(string databaseName, string instanceName, string recoveryPointName, Guid agentId, string skipReason)
            : base(databaseName, instanceName, recoveryPointName)
        {
            // A collection initializer wraps the single agent id in a new one-element
            // AgentIdsCollection, so each skipped payload names exactly one agent when it is
            // built.
            AgentIds = new Agents.AgentIdsCollection { agentId };
            SkipReason = skipReason;
        }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }
    }

    /// <summary>
    /// Information level with no parent event type, while RecoveryPointAttachabilitySkippedEvent
    /// uses Warning.
    /// </summary>
    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = true)]
    public class DatabaseAttachabilitySkippedEvent : EventBase<DatabaseAttachabilitySkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.DatabaseAttachabilitySkippedEvent;
    }
}
