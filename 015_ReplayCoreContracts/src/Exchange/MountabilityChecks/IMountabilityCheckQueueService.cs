using Replay.ServiceHost.Contracts.Services;
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    /// <summary>
    /// Interface for the mountability queues.
    /// </summary>
    public interface IMountabilityCheckQueueService : IConfigurableService<MountabilityCheckQueueServiceConfiguration>, IBackupableService
    {
        /// <summary>
        /// Gets the contents of the queue.
        /// </summary>
        ICollection<IMountabilityCheckQueueEntry> QueueContents { get; }

        /// <summary>
        /// Enqueues a mountability check to be performed.
        /// </summary>
        IMountabilityCheckQueueEntry EnqueueMountabilityCheck(MountabilityCheckJobRequest mountabilityCheckJobRequest);

        /// <summary>
        /// Updates the queue when an entry in bottleneck state is completed.
        /// </summary>
        /// <param name="completedEntry">Completed entry.</param>
        void MountabilityQueueEntryCompleted(IMountabilityCheckQueueEntry completedEntry);

        /// <summary>
        /// Find a queue entry with entry ID.
        /// </summary>
        /// <param name="entryId">Entry ID.</param>
        /// <returns><see cref="IMountabilityCheckQueueEntry"/>.</returns>
        IMountabilityCheckQueueEntry FindEntry(Guid entryId);

        /// <summary>
        /// Find a queue entry by recovery point.
        /// </summary>
        /// <param name="recoveryPointId">Recovery point ID.</param>
        /// <returns><see cref="IMountabilityCheckQueueEntry"/>.</returns>
        IMountabilityCheckQueueEntry FindEntryByRecoveryPoint(string recoveryPointId);
    }
}
