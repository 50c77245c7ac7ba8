/*
 * Declares payloads and event types for Oracle integrity checks and log truncation, covering the
 * job lifecycle as well as per-agent requests, skips and settings changes. The integrity check
 * started, finished, failed and canceled events name the matching background job event as their
 * parent. The nightly skip has its own payload, which puts the agent in the inherited AgentIds
 * collection. Log truncation events share one payload that holds the agent id and display name as
 * strings. Every event returns a fixed WindowsEventLogId member from WindowsEventId.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Oracle
{
    /// <summary>
    /// Payload for the integrity check lifecycle and per-agent events; it carries only the recovery
    /// point name, and its constructor sets no agent.
    /// </summary>
    [DataContract(Name = "oracleIntegrityCheckEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class OracleIntegrityCheckEventDetailsInfo : EventDetailsInfo
    {
        public OracleIntegrityCheckEventDetailsInfo(string recoveryPointName)
        {
            RecoveryPointName = recoveryPointName;
        }

        [DataMember(Name = "recoveryPointName")]
        public string RecoveryPointName { get; set; }
    }

    [DataContract(Name = "nightlyOracleIntegrityCheckSkippedEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class NightlyOracleIntegrityCheckSkippedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Wraps the single Guid in a new AgentIdsCollection through a collection initializer,
        /// replacing any collection already set. For example, a call with an agent Guid and a
        /// reason text yields AgentIds with one element, SkipReason set, and AgentDisplayName null,
        /// because the display name defaults to null when it is left out.
        /// </summary>
        public NightlyOracleIntegrityCheckSkippedEventDetailsInfo(Guid agentId, string skipReason, string agentDisplayName = null)
        {
            base.AgentIds = new AgentIdsCollection { agentId };
            SkipReason = skipReason;
            AgentDisplayName = agentDisplayName;
        }

        /// <summary>
        /// The reason text passed to the constructor, serialized as skipReason.
        /// </summary>
        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }
    }

    /// <summary>
    /// The nightly Oracle integrity check skipped event.
    /// </summary>
    [Event(EventLevel.Warning, EnabledByDefault = true)]
    public class NightlyOracleIntegrityCheckSkippedEvent : EventBase<NightlyOracleIntegrityCheckSkippedEventDetailsInfo>
    {
        /// <summary>
        /// Warning level with no parent type: unlike the check lifecycle events below, this one
        /// does not link to a background job event.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.NightlyOracleIntegrityCheckSkippedEvent; }
        }
    }

    /// <summary>
    /// The oracle integrity check started event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false, ParentEventType = typeof(Jobs.BackgroundJobStartedEvent))]
    public class OracleIntegrityCheckStartedEvent : EventBase<OracleIntegrityCheckEventDetailsInfo>
    {
        /// <summary>
        /// The started and finished events are disabled by default, while the failed and canceled
        /// events are enabled by default.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleIntegrityCheckStartedEvent; }
        }
    }

    /// <summary>
    /// The oracle integritiy check finished event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false, ParentEventType = typeof(Jobs.BackgroundJobCompletedEvent))]
    public class OracleIntegrityCheckFinishedEvent : EventBase<OracleIntegrityCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleIntegrityCheckFinishedEvent; }
        }
    }

    /// <summary>
    /// The oracle integitiy failed event.
    /// </summary>
    [Event(EventLevel.Error, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobFailedEvent))]
    public class OracleIntegrityCheckFailedEvent : EventBase<OracleIntegrityCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleIntegrityCheckFailedEvent; }
        }
    }

    /// <summary>
    /// The oracle integritiy canceled event.
    /// </summary>
    [Event(EventLevel.Warning, EnabledByDefault = true, ParentEventType = typeof(Jobs.BackgroundJobCanceledEvent))]
    public class OracleIntegrityCheckCanceledEvent : EventBase<OracleIntegrityCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleIntegrityCheckCanceledEvent; }
        }
    }

    /// <summary>
    /// The request updated and skipped for agent events name no parent type, are disabled by
    /// default, and reuse the recovery point payload.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleIntegrityCheckRequestUpdatedForAgentEvent : EventBase<OracleIntegrityCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleIntegrityCheckRequestUpdatedForAgentEvent; }
        }
    }

    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleIntegrityCheckSkippedForAgentEvent : EventBase<OracleIntegrityCheckEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleIntegrityCheckSkippedForAgentEvent; }
        }
    }

    [DataContract(Name = "oracleLogTruncationEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class OracleLogTruncationEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Stores the agent id string in its own agentId member, apart from the inherited AgentIds
        /// collection. This payload is shared by every log truncation event and by
        /// SetAgentOracleLogTruncationSettingsEvent.
        /// </summary>
        public OracleLogTruncationEventDetailsInfo (string agentId, string agentDisplayName)
        {
            AgentId = agentId;
            AgentDisplayName = agentDisplayName;
        }

        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }
    }

    /// <summary>
    /// Carries only the agent id string; in this file, only
    /// SetAgentOracleIntegrityCheckSettingsEvent uses it.
    /// </summary>
    [DataContract(Name = "agentOracleIntegrityCheckSettingsEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class AgentOracleIntegrityCheckSettingsEventDetailsInfo : EventDetailsInfo
    {
        public AgentOracleIntegrityCheckSettingsEventDetailsInfo(string agentId)
        {
            AgentId = agentId;
        }

        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }
    }

    /// <summary>
    /// The oracle log truncation request updated event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleLogTruncationRequestUpdatedForAgentEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        /// <summary>
        /// Every log truncation event here is disabled by default and names no parent type, so none
        /// of them links to a background job event the way the integrity check lifecycle events do.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleLogTruncationRequestUpdatedForAgentEvent; }
        }
    }

    /// <summary>
    /// The Oracle log truncation skipped event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleLogTruncationSkippedForAgentEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleLogTruncationSkippedForAgentEvent; }
        }
    }

    /// <summary>
    /// The Oracle log truncation started event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleLogTruncationStartedEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleLogTruncationStartedEvent; }
        }
    }

    /// <summary>
    /// The Oracle log truncation finished event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleLogTruncationFinishedEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleLogTruncationFinishedEvent; }
        }
    }

    /// <summary>
    /// The Oracle log truncation canceled event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleLogTruncationCanceledEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleLogTruncationCanceledEvent; }
        }
    }

    /// <summary>
    /// The Oracle log truncation failed event.
    /// </summary>
    [Event(EventLevel.Informational, EnabledByDefault = false)]
    public class OracleLogTruncationFailedEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleLogTruncationFailedEvent; }
        }
    }

    /// <summary>
    /// The set oracle log truncation settings event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = false)]
    public class SetAgentOracleLogTruncationSettingsEvent : EventBase<OracleLogTruncationEventDetailsInfo>
    {
        /// <summary>
        /// Declared with object scope, like the integrity check settings event below, while the
        /// other events in this file give no scope.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.SetAgentOracleLogTruncationSettingsEvent; }
        }
    }

    /// <summary>
    /// The set oracle integrity check settings event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = false)]
    public class SetAgentOracleIntegrityCheckSettingsEvent : EventBase<AgentOracleIntegrityCheckSettingsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.SetAgentOracleIntegrityCheckSettingsEvent; }
        }
    }
}
