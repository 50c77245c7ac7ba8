using Replay.Core.Contracts.BackgroundJobs;
using System;

namespace Replay.Core.Contracts.Exchange.MountabilityChecks
{
    /// <summary>
    /// Represents an entry into the mountability checks queue, which holds a mountability check job along with management information for the job (ex: status).
    /// </summary>
    public interface IMountabilityCheckQueueEntry
    {
        /// <summary>
        /// Gets the recovery point that the mountability check will be applied to.
        /// </summary>
        string RecoveryPointId { get; }

        /// <summary>
        /// MountabilityCheckJob.
        /// </summary>
        IMountabilityCheckJob MountabilityCheckJob { get; }

        /// <summary>
        /// ID of the mountability queue entry.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Current status of the queue entry.
        /// </summary>
        MountabilityCheckQueueEntryStatus Status { get; set; }

        /// <summary>
        /// Gets the last error encountered.
        /// </summary>
        Exception LastError { get; }

        /// <summary>
        /// Cancels the queue entry.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Begins running the mountability check.
        /// </summary>
        void StartMountabilityCheck();
    }
}
