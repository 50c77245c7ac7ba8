/*
 * Defines the payloads and events for VSS snapshot progress and failures on an agent.
 * SnapshotEventDetailsInfo serves the taking, succeeded, writer-failed and other-error events. The
 * excluded-writers warning has its own payload, which also carries the agent name and a
 * preformatted writer status message. Both constructors put the single agent ID into AgentIds and
 * set JobId, leaving the string fields for the caller to assign.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Snapshot
{
    [DataContract(Name = "snapshotEventDetails", Namespace = WellKnown.Namespace)]
    public class SnapshotEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Example: (a, j) yields AgentIds with one entry a and JobId j, while VolumeNames,
        /// SnapshotType, WriterName and VssError stay null until set.
        /// </summary>
        public SnapshotEventDetailsInfo(Guid agentId, Guid jobId)
        {
            AgentIds = new AgentIdsCollection { agentId };
            JobId = jobId;
        }

        /// <summary>
        /// EmitDefaultValue is not set to false here, so a null value is still written, whereas
        /// WriterName and VssError are omitted when null.
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public string VolumeNames { get; set; }

        [DataMember(Name = "snapshotType")]
        public string SnapshotType { get; set; }

        [DataMember(Name = "writerName", EmitDefaultValue = false)]
        public string WriterName { get; set; }

        [DataMember(Name = "vssError", EmitDefaultValue = false)]
        public string VssError { get; set; } 
    }

    /// <summary>
    /// Rasied if there is no messages about snapshot worked good or was failed by no errors
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false)]
    public class TakingVssSnapshotEvent: EventBase<SnapshotEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TakingVssSnapshotEvent; }
        }
    }

    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false)]
    public class VssSnapshotSucceededEvent : EventBase<SnapshotEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VssSnapshotSucceededEvent; }
        }
    }

    /// <summary>
    /// on this events SRS fills the fields
    /// WriterName
    /// It's error in After thawing
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class VssSnapshotWriterFailedEvent : EventBase<SnapshotEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VssSnapshotWriterFailedEvent; }
        }
    }

    /// <summary>
    /// fires when VssSnapshotWriterFailedEvent happens but system don't have VSS writer that failed
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class VssSnapshotOtherErrorEvent : EventBase<SnapshotEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VssSnapshotOtherErrorEvent; }
        }
    }

    /// <summary>
    /// The contract name differs from the class name, so serialized data uses
    /// snapshotHasFailedWritersEventDetailsInfo, and changing it would change that name for every
    /// reader.
    /// </summary>
    [DataContract(Name = "snapshotHasFailedWritersEventDetailsInfo", Namespace = WellKnown.Namespace)]
    public class VssSnapshotHasExcludedWritersEventDetailsInfo : EventDetailsInfo
    {
        public VssSnapshotHasExcludedWritersEventDetailsInfo(Guid agentId, Guid jobId, string agentName)
        {
            AgentIds = new AgentIdsCollection { agentId };
            JobId = jobId;
            // Unlike ProtectionEventDetailsInfo, this payload has no AgentId property, only the
            // AgentIds entry and the name.
            AgentName = agentName;
        }

        [DataMember(Name = "volumeNames")]
        public string VolumeNames { get; set; }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }

        [DataMember(Name = "snapshotType")]
        public string SnapshotType { get; set; } 

        /// <summary>
        /// Holds writer names and statuses already formatted as one string, with no structured list
        /// kept alongside.
        /// </summary>
        [DataMember(Name = "failedWritersAndStatusesMessage")]
        public string FailedWritersAndStatusesMessage { get; set; }
    }

    /// <summary>
    /// When no errors with VSS and there is at leas one error in FailedWriters with ErrorCode not null 
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent, EnabledByDefault = true)]
    public class VssSnapshotHasExcludedWritersEvent : EventBase<VssSnapshotHasExcludedWritersEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.VssSnapshotHasExcludedWritersEvent; }
        }
    }
}
