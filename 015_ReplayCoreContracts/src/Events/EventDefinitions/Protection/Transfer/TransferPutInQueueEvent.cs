/*
 * Declares a Machine-scoped Info event for a transfer placed in the queue, using the general
 * transfer details payload.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    [Event(EventLevel.Info, EventScope.Machine)]
    public class TransferPutInQueueEvent: EventBase<TransferEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferPutInQueueEvent; }
        }
    
    }
}
