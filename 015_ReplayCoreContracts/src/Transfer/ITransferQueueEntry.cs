using System;

namespace Replay.Core.Contracts.Transfer
{
    /// <summary>
    /// Represents an entry in the transfer queue.
    /// </summary>
    public interface ITransferQueueEntry
    {
        /// <summary>
        /// Occurs when the transfer has ended.
        /// </summary>
        event EventHandler<EventArgs> Ended;

        /// <summary>
        /// Transfer queue entry id
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Transfer queue entry that blocked this entry
        /// </summary>
        Guid BlockedId { get; set; }

        /// <summary>
        /// Text giving why the entry is still waiting. It is settable, so the queue can change it
        /// as blocking conditions come and go.
        /// </summary>
        string PendingReason { get; set; }

        /// <summary>
        /// Gets latest transfer exception
        /// </summary>
        Exception LastError { get; }

        /// <summary>
        /// Gets the status of the transfer queue entry.
        /// </summary>
        TransferQueueEntryStatus Status { get; }

        /// <summary>
        /// Transfer request.
        /// </summary>
        TransferRequest Request { get; }

        /// <summary>
        /// Change transfer priority
        /// </summary>
        /// <param name="changeType">Change type.</param>
        /// <returns>Transfer queue entry.</returns>
        ITransferQueueEntry ChangePriority(PriorityChangeType changeType);

        /// <summary>
        /// Extract exportable info about transfer entry. 
        /// </summary>
        /// <returns>Exportable transfer queue entry info.</returns>
        TransferQueueEntryInfo ExtractInfo();

        /// <summary>
        /// Cancels the transfer.
        /// </summary>
        void Cancel();
    }
}
