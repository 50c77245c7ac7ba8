/*
 * Defines Oracle event types for a rollback, reporting whether a database or its service stopped
 * or started. All eight share OracleEventDetailsInfo, whose one constructor takes the agent, the
 * job and the instance name, so every event carries all three. Success events are Informational
 * and failure events Error, and each maps to its own Windows event log id. All of them are in the
 * Rollback scope and enabled by default.
 */
using System;

using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Oracle
{
    /// <summary>
    /// Serializers see the contract name, not the class name, so renaming the class leaves the wire
    /// shape alone while changing this Name does not.
    /// </summary>
    [DataContract(Name = "oracleEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class OracleEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// The instanceName argument is stored in InstanceName and goes out on the wire as
        /// "instanceName".
        /// </summary>
        public OracleEventDetailsInfo(Guid agentId, Guid jobId, string instanceName)
        {
            // The collection initializer puts the single agentId into a new AgentIdsCollection,
            // replacing whatever AgentIds held before.
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            JobId = jobId;

            InstanceName = instanceName;
        }

        /// <summary>
        /// Stored exactly as passed, with no check, so a null or empty instance name is carried
        /// unchanged.
        /// </summary>
        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }
    }

    /// <summary>
    /// Database-level events come first, then service-level ones. For both, Stop and Start each
    /// have a Succeeded and a Failed class, and WindowsEventId is the only member each class
    /// overrides.
    /// </summary>
    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleDatabaseStopSucceededEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleDatabaseStopSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleDatabaseStopFailedEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleDatabaseStopFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleDatabaseStartSucceededEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleDatabaseStartSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleDatabaseStartFailedEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleDatabaseStartFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleServiceStopSucceededEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleServiceStopSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleServiceStopFailedEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleServiceStopFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleServiceStartSucceededEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleServiceStartSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class OracleServiceStartFailedEvent : EventBase<OracleEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.OracleServiceStartFailedEvent; } }
    }
}
