using Replay.ServiceHost.Contracts.Services;
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    /// <summary>
    /// Interface for the checksum check queues
    /// </summary>
    public interface IChecksumCheckQueueService : IConfigurableService<ChecksumCheckQueueServiceConfiguration>, IBackupableService
    {
        /// <summary>
        /// Gets the contents of the queue.
        /// </summary>
        ICollection<IChecksumCheckQueueEntry> QueueContents { get; }

        /// <summary>
        /// Enqueues a checksum check to be performed.
        /// </summary>
        IChecksumCheckQueueEntry EnqueueChecksumCheck(ChecksumCheckJobRequest checksumCheckJobRequest);

        /// <summary>
        /// Find a queue entry with entry ID.
        /// </summary>
        /// <param name="entryId">Entry ID.</param>
        /// <returns><see cref="IChecksumCheckQueueEntry"/>.</returns>
        IChecksumCheckQueueEntry FindEntry(Guid entryId);

        /// <summary>
        /// Find a queue entry by recovery point.
        /// </summary>
        /// <param name="recoveryPointId">Recovery point ID.</param>
        /// <returns><see cref="IChecksumCheckQueueEntry"/>.</returns>
        IChecksumCheckQueueEntry FindEntryByRecoveryPoint(string recoveryPointId);
    }
}
