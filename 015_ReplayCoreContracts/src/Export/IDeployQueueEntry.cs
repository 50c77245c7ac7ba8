using System;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Cloud.Deployment;

namespace Replay.Core.Contracts.Export
{
    /// <summary>
    /// Queue entry for deploy requests.
    /// </summary>
    public interface IDeployQueueEntry
    {
        /// <summary>
        /// <see cref="DeployCloudVirtualMachineJobRequest"/>
        /// </summary>
        DeployCloudVirtualMachineJobRequest DeployCloudVirtualMachineJobRequest { get; }

        /// <summary>
        /// Entry ID.
        /// </summary>
        Guid Id { get; }

        /// <summary>
        /// <see cref="IBackgroundJob"/>
        /// </summary>
        IBackgroundJob DeployCloudVirtualMachineJob { get; }

        /// <summary>
        /// Starts deploy job.
        /// </summary>
        void StartDeploy();

        /// <summary>
        /// Cancels deploy.
        /// </summary>
        void Cancel();
    }
}
