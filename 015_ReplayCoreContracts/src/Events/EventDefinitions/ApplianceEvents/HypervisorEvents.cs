/*
 * Defines three Information-level events for changes to a hypervisor account and to its storage
 * locations (updated, removed). All are enabled by default, and each has its own details type and
 * Windows event log id. Unlike the neighbouring event files, IsPersistent is left at the
 * attribute's default.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents
{
    [EventAttribute(EventLevel.Information, EnabledByDefault = true)]
    public class HypervisorAccountUpdatedEvent : EventBase<HypervisorAccountUpdatedDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.HypervisorAccountUpdatedEvent;
    }

    [EventAttribute(EventLevel.Information, EnabledByDefault = true)]
    public class HypervisorStorageLocationUpdatedEvent : EventBase<HypervisorStorageLocationUpdatedDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.HypervisorStorageLocationUpdatedEvent;
    }

    [EventAttribute(EventLevel.Information, EnabledByDefault = true)]
    public class HypervisorStorageLocationRemovedEvent : EventBase<HypervisorStorageLocationRemovedDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.HypervisorStorageLocationRemovedEvent;
    }
}
