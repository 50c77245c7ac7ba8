/*
 * Declares seven replication event types that all use AgentReplicationEventDetailsInfo, so they
 * differ only in their Event attribute and their Windows event log id. The first two are
 * agent-scoped and the other five are core-scoped. Each is enabled by default, with Error level
 * for the orphans and failed failover events and Information for the rest.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Configuration
{
    /// <summary>
    /// Raised when a remote Core resumes Replication to this Core.
    /// </summary>
    [Event(EventLevel.Information, EventScope.Agent, EnabledByDefault = true)]
    public class AgentReplicationResumedByRemoteCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        /// <summary>
        /// Each override here returns the WindowsEventLogId member named like its class, so adding
        /// an event in this pattern also means adding a matching enum member.
        /// </summary>
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AgentReplicationResumedByRemoteCoreEvent; } }
    }

    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class CannotFixOrphansEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.CannotFixOrphansEvent; } }
    }

    /// <summary>
    /// From here down, every event is core-scoped, while the two above are agent-scoped.
    /// </summary>
    [Event(EventLevel.Information, EventScope.Core, EnabledByDefault = true)]
    public class AgentReplicationPendingFailoverSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AgentReplicationPendingFailoverSlaveCoreEvent; } }
    }

    [Event(EventLevel.Information, EventScope.Core, EnabledByDefault = true)]
    public class AgentReplicationStartedFailoverSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AgentReplicationStartedFailoverSlaveCoreEvent; } }
    }

    /// <summary>
    /// This is the only core-scoped event at Error level; the other failover and failback events
    /// are Information.
    /// </summary>
    [Event(EventLevel.Error, EventScope.Core, EnabledByDefault = true)]
    public class AgentReplicationFailedFailoverSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AgentReplicationFailedFailoverSlaveCoreEvent; } }
    }

    [Event(EventLevel.Information, EventScope.Core, EnabledByDefault = true)]
    public class AgentReplicationFailoverSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AgentReplicationFailoverSlaveCoreEvent; } }
    }

    [Event(EventLevel.Information, EventScope.Core, EnabledByDefault = true)]
    public class AgentReplicationFailbackSlaveCoreEvent : EventBase<AgentReplicationEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AgentReplicationFailbackSlaveCoreEvent; } }
    }
}
