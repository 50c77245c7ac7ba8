/*
 * Defines the events for an attachability check of a whole recovery point, identified only by the
 * recovery point's name. The started, finished, failed and canceled events reuse one payload and
 * link to the generic background job events through ParentEventType. Failure and cancellation are
 * enabled by default, while start and finish are not. The skipped event uses its own payload,
 * which repeats the recovery point name under the same data member name and adds a reason and one
 * agent id.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Events.EventDefinitions.Jobs;

namespace Replay.Core.Contracts.Events.EventDefinitions.Attachability.RecoveryPoint
{
    [DataContract(Name = "recoveryPointAttachabilityEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RecoveryPointAttachabilityEventDetailsInfo: EventDetailsInfo
    {
        /// <summary>
        /// Stores the name as given and leaves the inherited AgentIds unset, unlike the skipped
        /// payload.
        /// </summary>
        public RecoveryPointAttachabilityEventDetailsInfo(string recoveryPointName)
        {
            RecoveryPointName = recoveryPointName;
        }

        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }
    }

    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobStartedEvent))]
    public class RecoveryPointAttachabilityStartedEvent : EventBase<RecoveryPointAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RecoveryPointAttachabilityStartedEvent; } }
    }

    [Event(EventLevel.Information, EventScope.AppliancePlusObject, EnabledByDefault = false, ParentEventType = typeof(BackgroundJobCompletedEvent))]
    public class RecoveryPointAttachabilityFinishedEvent : EventBase<RecoveryPointAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RecoveryPointAttachabilityFinishedEvent; } }
    }

    [Event(EventLevel.Error, EventScope.AppliancePlusObject, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobFailedEvent))]
    public class RecoveryPointAttachabilityFailedEvent : EventBase<RecoveryPointAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RecoveryPointAttachabilityFailedEvent; } }
    }

    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = true, ParentEventType = typeof(BackgroundJobCanceledEvent))]
    public class RecoveryPointAttachabilityCanceledEvent : EventBase<RecoveryPointAttachabilityEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RecoveryPointAttachabilityCanceledEvent; } }
    }

    /// <summary>
    /// Derives straight from EventDetailsInfo rather than from
    /// RecoveryPointAttachabilityEventDetailsInfo, so RecoveryPointName is declared again. Keeping
    /// the member name "recoveryPointName" gives both payloads the same serialized field.
    /// </summary>
    [DataContract(Name = "recoveryPointAttachabilitySkippedEventDetailsInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RecoveryPointAttachabilitySkippedEventDetailsInfo : EventDetailsInfo
    {
        public RecoveryPointAttachabilitySkippedEventDetailsInfo(string recoveryPointName, Guid agentId, string skipReason)
        {
            RecoveryPointName = recoveryPointName;
            // Wraps the single agent id in a new one-element collection.
            AgentIds = new Agents.AgentIdsCollection { agentId };
            SkipReason = skipReason;
        }

        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }
    }

    /// <summary>
    /// Warning level, enabled by default, and without a parent event type, so it is not linked to
    /// any generic background job event.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.AppliancePlusObject, EnabledByDefault = true)]
    public class RecoveryPointAttachabilitySkippedEvent : EventBase<RecoveryPointAttachabilitySkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.RecoveryPointAttachabilitySkippedEvent;
    }
}
