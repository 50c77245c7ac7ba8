/*
 * Defines events for a virtual standby target: a status-change request and a created network
 * adapter, both Information level. A third, Error-level event reports a failed Ftbu delayed
 * action. All three are off by default and not persistent.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents
{
    [EventAttribute(EventLevel.Information, EnabledByDefault = false, IsPersistent = false)]
    public class VirtualStandbyTargetStatusChangeRequestedEvent : EventBase<VirtualStandbyTargetDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.VirtualStandbyTargetStatusChangeRequestedEvent;
    }

    [EventAttribute(EventLevel.Information, EnabledByDefault = false, IsPersistent = false)]
    public class VirtualStandbyTargetNetworkAdapterCreatedEvent : EventBase<VirtualStandbyTargetDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.VirtualStandbyTargetNetworkAdapterCreatedEvent;
    }

    /// <summary>
    /// Unlike the two target events above, this event carries the general ApplianceDetailsInfo
    /// rather than VirtualStandbyTargetDetailsInfo.
    /// </summary>
    [EventAttribute(EventLevel.Error, EnabledByDefault = false, IsPersistent = false)]
    public class FtbuDelayedActionFailedEvent : EventBase<ApplianceDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.FtbuDelayedActionFailedEvent;
    }
}
