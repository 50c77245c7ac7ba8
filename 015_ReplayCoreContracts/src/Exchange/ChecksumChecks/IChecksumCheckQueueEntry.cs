using Replay.Core.Contracts.BackgroundJobs;
using System;

namespace Replay.Core.Contracts.Exchange.ChecksumChecks
{
    /// <summary>
    /// Represents an entry into the checksum checks queue, which holds a checksum check job along with management information for the job (ex: status).
    /// </summary>
    public interface IChecksumCheckQueueEntry
    {
        /// <summary>
        /// Raised when the entry completes.
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Gets the ID of the agent that the recovery point belongs to.
        /// </summary>
        Guid AgentId { get; }

        /// <summary>
        /// Gets the recovery point that the checksum check will be applied to.
        /// </summary>
        string RecoveryPointId { get; }

        /// <summary>
        /// ChecksumCheckJob.
        /// </summary>
        IChecksumCheckJob ChecksumCheckJob { get; }

        /// <summary>
        /// ID of the checksum check queue entry.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Current status of the queue entry.
        /// </summary>
        ChecksumCheckQueueEntryStatus Status { get; set; }

        /// <summary>
        /// Gets the last error encountered.
        /// </summary>
        Exception LastError { get; }


        /// <summary>
        /// Cancels the queue entry.
        /// </summary>
        void Cancel();

        /// <summary>
        /// Begins running the checksum check.
        /// </summary>
        void StartChecksumCheck();

        /// <summary>
        /// Updates the job usings information from the new request.
        /// </summary>
        void UpdateRequest(ChecksumCheckJobRequest newRequest);
    }
}
