using System.ComponentModel.DataAnnotations;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    /// <summary>
    /// If transfer was promoted mode than event happens
    /// </summary>
    [Event(EventLevel.Info, EventScope.Machine)]
    public class TransferWasPromotedEvent : EventBase<TransferWasPromotedEventDetailInfo>
    {
        /// <summary>
        /// The Windows event log id must stay unique per event type, so the mapping here is one to
        /// one.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.TransferWasPromotedEvent; }
        }      
    }
}
