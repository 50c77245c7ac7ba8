/*
 * Declares a Machine-scoped warning for transfers of incomplete volume groups, reported under a
 * fixed Windows event log ID.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    [Event(EventLevel.Warning, EventScope.Machine)]
    public class TransferForNotFullVolumeGroupsEvent : EventBase<TransferForNotFullVolumeGroupsEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferForNotFullVolumeGroupsEvent; }
        }
    }
}
