/*
 * Defines three events for a BMR USB key job: finished at Information level, failed at Error level
 * and canceled at Warning level. All three share one details type, are off by default and are not
 * persistent, and each maps to its own Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents
{
    [EventAttribute(EventLevel.Information, EnabledByDefault = false, IsPersistent = false)]
    public class CreateBmrUsbKeyJobFinishedEvent : EventBase<CreateBmrUsbKeyJobDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.CreateBmrUsbKeyJobFinishedEvent;
    }

    [EventAttribute(EventLevel.Error, EnabledByDefault = false, IsPersistent = false)]
    public class CreateBmrUsbKeyJobFailedEvent : EventBase<CreateBmrUsbKeyJobDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.CreateBmrUsbKeyJobFailedEvent;
    }

    [EventAttribute(EventLevel.Warning, EnabledByDefault = false, IsPersistent = false)]
    public class CreateBmrUsbKeyJobCanceledEvent : EventBase<CreateBmrUsbKeyJobDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.CreateBmrUsbKeyJobCanceledEvent;
    }
}
