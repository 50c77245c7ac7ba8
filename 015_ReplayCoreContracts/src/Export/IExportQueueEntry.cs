using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;
using System;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Queue entry for export requests.
    /// </summary>
    public interface IExportQueueEntry
    {
        /// <summary>
        /// Raised when the entry ends.
        /// </summary>
        event EventHandler Ended;

        /// <summary>
        /// Gets the unique identifier of the agent on which the recovery point for this export resides.
        /// </summary>
        Guid AgentId { get; }

        /// <summary>
        /// Get the agent's display name.
        /// </summary>
        string AgentDisplayName { get; }

        /// <summary>
        /// Export job of the queue entry.
        /// </summary>
        IExportJob ExportJob { get; }

        /// <summary>
        /// Gets the unique identifier of an export.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// Gets the export job priority of this queue entry.
        /// </summary>
        ExportJobPriority Priority { get; }

        /// <summary>
        /// Last error on the entry.
        /// </summary>
        Exception LastError { get; }

        /// <summary>
        /// Current status of the queue entry.
        /// </summary>
        ExportQueueEntryStatus Status { get; set; }

        /// <summary>
        /// Volume image IDs affected by this queue entry.
        /// </summary>
        VolumeImageIdsCollection VolumeImageIds { get; }

        /// <summary>
        /// Export job request.
        /// </summary>
        ExportJobRequest ExportJobRequest { get; }

        /// <summary>
        /// Starts the export job.
        /// </summary>
        void StartExport();

        /// <summary>
        /// Cancels the queue entry.
        /// </summary>
        void Cancel();
    }
}
