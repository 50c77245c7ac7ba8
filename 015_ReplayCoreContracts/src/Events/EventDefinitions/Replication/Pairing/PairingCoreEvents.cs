/*
 * Declares twenty-two event types for replication pairing between cores, each enabled by default
 * and each only mapping itself to the WindowsEventLogId member of its own name. They split by
 * side. The ten ThisCoreOnly events carry RemoteMasterCoreEventDetailsInfo, which records the
 * remote master core. The twelve RemoteCoreOnly events carry RemoteSlaveCoreEventDetailsInfo,
 * which records the remote slave core. Every event is at Information level except
 * ReplicationDeniedDueToOldVersionSourceCoreEvent, which is a Warning. Because the details types
 * set only a core's id or name, the event type itself is what tells one pairing step from another.
 */
using Replay.Core.Contracts.Events;

namespace Replay.Core.Contracts.Events.EventDefinitions.Replication.Pairing
{
    /// <summary>
    /// This is the first ThisCoreOnly event. In this file, that scope always goes with the
    /// master-core details type, and keeping the two together preserves the split between
    /// master-side and slave-side events.
    /// </summary>
    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class ReplicationRequestReceivedFromRemoteMasterCoreEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            // Each getter in this file returns a constant WindowsEventLogId member, so the id
            // never depends on the event's details.
            get { return WindowsEventLogId.ReplicationRequestReceivedFromRemoteMasterCoreEvent; }
        }
    }

    /// <summary>
    /// This event has the same scope, level and details type as the one above, so consumers can
    /// tell the two apart only by event type and id.
    /// </summary>
    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class AgentReplicationRequestReceivedFromRemoteMasterCoreEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentReplicationRequestReceivedFromRemoteMasterCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class IncomingReplicationRequestGrantedEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.IncomingReplicationRequestGrantedEvent; }
        }
    }

    /// <summary>
    /// Granted and denied share every attribute and the details type, so a handler that treats them
    /// differently has to switch on the event type, not on its details.
    /// </summary>
    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class IncomingReplicationRequestDeniedEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.IncomingReplicationRequestDeniedEvent; }
        }
    }

    /// <summary>
    /// This is the master-side counterpart of DeleteRemoteSlaveCoreEvent below; the two differ in
    /// scope as well as in details type.
    /// </summary>
    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class DeleteRemoteMasterCoreEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DeleteRemoteMasterCoreEvent; } }
    }

    /// <summary>
    /// This event and the agent-level variant after it differ only in type and id; both record the
    /// remote master core, not this one.
    /// </summary>
    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class ReplicationRequestIgnoredByThisCoreEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationRequestIgnoredByThisCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class AgentReplicationRequestIgnoredByThisCoreEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentReplicationRequestIgnoredByThisCoreEvent; }
        }
    }

    /// <summary>
    /// This is the first RemoteCoreOnly event. All twelve of these carry
    /// RemoteSlaveCoreEventDetailsInfo, so the recorded identity is the slave core's id or name,
    /// depending on which of its two constructors the raiser calls.
    /// </summary>
    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationRequestGrantedByRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationRequestGrantedByRemoteSlaveCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationRequestDeniedByRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationRequestDeniedByRemoteSlaveCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class DeleteRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DeleteRemoteSlaveCoreEvent; } }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationRequestSentToRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationRequestSentToRemoteSlaveCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationRequestIgnoredByRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationRequestIgnoredByRemoteSlaveCoreEvent; }
        }
    }

    /// <summary>
    /// Deleted from and deleted by the remote slave core are separate types with separate ids,
    /// although their attribute and details type are identical.
    /// </summary>
    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationDeletedFromRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationDeletedFromRemoteSlaveCoreEvent; }
        }
    }

    /// <summary>
    /// Paused and resumed on this side carry master-core details and ThisCoreOnly scope. Their
    /// slave-side mirrors, ReplicationPausedByRemoteSlaveCoreEvent and
    /// ReplicationResumedByRemoteSlaveCoreEvent, carry slave-core details and RemoteCoreOnly scope.
    /// </summary>
    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class IncomingReplicationPausedEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.IncomingReplicationPausedEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class IncomingReplicationResumedEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.IncomingReplicationResumedEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationDeletedByRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationDeletedByRemoteSlaveCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationPausedByRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationPausedByRemoteSlaveCoreEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationResumedByRemoteSlaveCoreEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationResumedByRemoteSlaveCoreEvent; }
        }
    }

    /// <summary>
    /// This event and the offline and online events below share level, scope and details type.
    /// Their details set no reachable state, only the slave core's id or name, so only the event
    /// type tells which change occurred.
    /// </summary>
    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationSlaveIsReachableChangedEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationSlaveIsReachableChangedEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationSlaveBecameOfflineEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationSlaveBecameOfflineEvent; }
        }
    }

    [Event(EventLevel.Information, EventScope.RemoteCoreOnly, EnabledByDefault = true)]
    public class ReplicationSlaveBecameOnlineEvent : EventBase<RemoteSlaveCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationSlaveBecameOnlineEvent; }
        }
    }

    /// <summary>
    /// This is the only Warning in this file. It keeps ThisCoreOnly scope and master-core details,
    /// so the core it records is the remote master.
    /// </summary>
    [Event(EventLevel.Warning, EventScope.ThisCoreOnly, EnabledByDefault = true)]
    public class ReplicationDeniedDueToOldVersionSourceCoreEvent : EventBase<RemoteMasterCoreEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ReplicationDeniedDueToOldVersionSourceCoreEvent; }
        }
    }
}
