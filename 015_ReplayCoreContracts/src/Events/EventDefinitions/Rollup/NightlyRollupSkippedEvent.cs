/*
 * Defines warnings and notices about retention rollup. They cover a skipped nightly rollup; rollup
 * or ad hoc deletion skipped for one agent, per the class names because recovery points are not
 * replicated or sit in an outstanding seed drive; rollup skipped for several agents over an old
 * replication mode; and a changed retention policy. Three details contracts serve these events and
 * differ in how agents are identified: by no agent, by one agent through id and name, or by many
 * agents named in a single string. The warnings are raised in both Agent and Service scope,
 * combined as flags.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollup
{
    [DataContract(Name = "nightlyRollupSkippedEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class NightlyRollupSkippedEventDetailsInfo : EventDetailsInfo
    {
        public NightlyRollupSkippedEventDetailsInfo(string skipReason)
        {
            // AgentIds is set to an empty collection, so the event carries an empty agent list
            // rather than one tied to a specific agent.
            SkipReason = skipReason;
            AgentIds = new AgentIdsCollection();
        }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }
    }

    [Event(level: EventLevel.Warning, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true)]
    public class NightlyRollupSkippedEvent : EventBase<NightlyRollupSkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.NightlyRollupSkippedEvent; } }
    }

    [DataContract(Name = "rollupJobSkippedDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class RollupJobSkippedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Records the agent both by id, as the only AgentIds entry, and by display name in
        /// AgentName. JobId is not assigned here.
        /// </summary>
        public RollupJobSkippedEventDetailsInfo(Guid agentId, string agentName)
        {
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            AgentName = agentName;

        }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }
    }

    /// <summary>
    /// The four events below share RollupJobSkippedEventDetailsInfo and pair rollup with ad hoc
    /// delete for each of the two skip causes. All four are Warning level.
    /// </summary>
    [Event(level: EventLevel.Warning, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true)]
    public class RollupSkippedDueToNotReplicatedRecoveryPointsEvent : EventBase<RollupJobSkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RollupSkippedDueToNotReplicatedRecoveryPointsEvent; } }
    }

    [Event(level: EventLevel.Warning, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true)]
    public class AdHocDeleteSkippedDueToNotReplicatedRecoveryPointsEvent : EventBase<RollupJobSkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AdHocDeleteSkippedDueToNotReplicatedRecoveryPointsEvent; } }
    }

    [Event(level: EventLevel.Warning, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true)]
    public class RollupSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent : EventBase<RollupJobSkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RollupSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent; } }
    }

    [Event(level: EventLevel.Warning, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true)]
    public class AdHocDeleteSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent : EventBase<RollupJobSkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AdHocDeleteSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent; } }
    }

    [DataContract(Name = "rollupJobSkippedManyAgentsEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class RollupJobSkippedManyAgentsEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Only AgentNames is set. AgentIds is not assigned in this constructor, so the agents
        /// appear only in the one string the caller built.
        /// </summary>
        public RollupJobSkippedManyAgentsEventDetailsInfo(string agentNames)
        {
            AgentNames = agentNames;
        }

        [DataMember(Name = "agentNames")]
        public string AgentNames { get; set; }
    }

    [Event(level: EventLevel.Warning, scope: EventScope.Agent | EventScope.Service, EnabledByDefault = true)]
    public class RollupSkippedOldReplicationModeEvent : EventBase<RollupJobSkippedManyAgentsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RollupSkippedOldReplicationModeEvent; } }
    }

    /// <summary>
    /// Uses the base EventDetailsInfo directly, so it carries no data beyond the base members, and
    /// it is raised in Service scope only.
    /// </summary>
    [Event(level: EventLevel.Informational, scope: EventScope.Service, EnabledByDefault = true)]
    public class RetentionPolicyChangedEvent : EventBase<EventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.RetentionPolicyChangedEvent; } }
    }
}
