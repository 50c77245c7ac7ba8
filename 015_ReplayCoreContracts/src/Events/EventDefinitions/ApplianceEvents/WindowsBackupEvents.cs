/*
 * Defines two Information-level events for a Windows backup policy being configured or deleted.
 * Both share one details type, are off by default and are not persistent, and each has its own
 * Windows event log id.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.ApplianceEvents
{
    [EventAttribute(EventLevel.Information, EnabledByDefault = false, IsPersistent = false)]
    public class WindowsBackupPolicyConfiguredEvent : EventBase<WindowsBackupPolicyDetailsInfo>
    {

        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.WindowsBackupPolicyConfiguredEvent;
    }

    [EventAttribute(EventLevel.Information, EnabledByDefault = false, IsPersistent = false)]
    public class WindowsBackupPolicyDeletedEvent : EventBase<WindowsBackupPolicyDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId => WindowsEventLogId.WindowsBackupPolicyDeletedEvent;
    }
}
