using System;
using System.Collections.Generic;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Cloud.Deployment;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Internal interface for Export service.
    /// </summary>
    public interface IExportQueueService : IConfigurableService<ExportQueueServiceConfiguration>, IBackupableService
    {

        /// <summary>
        /// Gets or sets the configuration of the export queue.
        /// </summary>
        ExportQueueServiceConfiguration Configuration { get; set; }

        /// <summary>
        /// Enqueues an export to be performed.
        /// </summary>
        Guid EnqueueExport(ExportJobRequest exportJobRequest);

        /// <summary>
        /// Enqueues both an export and a deploy operations for same volume.
        /// </summary>
        /// <param name="exportJobRequest">Configuration export request.</param>
        /// <param name="deployCloudVirtualMachineJobRequest">Automated deploy request.</param>
        /// <returns>Forced export with deploy response with queue entry ID.</returns>
        ForceExportWithDeployResponse EnqueueExportWithDeploy(ExportJobRequest exportJobRequest, DeployCloudVirtualMachineJobRequest deployCloudVirtualMachineJobRequest);

        /// <summary>
        /// Enqueues the deploy provided.
        /// </summary>
        Guid EnqueueDeploy(DeployCloudVirtualMachineJobRequest deployCloudVirtualMachineJobRequest);

        /// <summary>
        /// Gets the contents of the queue.
        /// </summary>
        ICollection<IExportQueueEntry> GetQueueContents();

        /// <summary>
        /// Find a queue entry with entry ID.
        /// </summary>
        /// <param name="exportId">Export ID.</param>
        /// <returns><see cref="IExportQueueEntry"/>.</returns>
        IExportQueueEntry FindEntry(Guid exportId);

        /// <summary>
        /// Cancels all exports currently in the queue.
        /// </summary>
        void CancelAllExports();

        /// <summary>
        /// Cancels all exports for a specific agent.
        /// </summary>
        /// <param name="agent">Agent to cancel all exports who's PRs its volumes.</param>
        void CancelAllForAgent(IAgent agent);

        /// <summary>
        /// Cancels all queued, but not yet running, exports for a specific agent.
        /// </summary>
        /// <param name="agent">Agent to cancel all not yet running exports who's PRs its volumes.</param>
        void CancelAllEnqueuedForAgent(IAgent agent);

        /// <summary>
        /// Cancels all exports for the queue entry IDs provided.
        /// </summary>
        /// <param name="exportIds">Queue entry IDs.</param>
        void CancelExports(Guid[] exportIds);

        /// <summary>
        /// Updates the queue when a bottleneck entry is completed.
        /// </summary>
        /// <param name="completedEntry">Completed entry.</param>
        void ExportQueueEntryCompleted(IExportQueueEntry completedEntry);

        /// <summary>
        /// Gets the agent display name by ID.
        /// </summary>
        /// <param name="agentId">Agent ID.</param>
        /// <returns>Display name of the agent if exists in agents collection, agentId otherwise.</returns>
        string GetAgentDisplayNameById(Guid agentId);

        /// <summary>
        /// Updates deploy queue when a deploy process is completed.
        /// </summary>
        void DeployQueueEntryCompleted(IDeployQueueEntry completedEntry);

        /// <summary>
        /// Finds a deploy queue entry by id.
        /// </summary>
        IDeployQueueEntry FindDeployEntry(Guid deployEntryId);

        /// <summary>
        /// Get contents of deploy queue.
        /// </summary>
        IEnumerable<IDeployQueueEntry> GetDeployQueueContents();
    }
}
