using System;
using Replay.ServiceHost.Contracts.Services;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.BackgroundJobs
{
    /// <summary>
    /// Server-side job service behind the management contract; here ids are Guids rather than
    /// strings.
    /// </summary>
    public interface IBackgroundJobService : IConfigurableService<BackgroundJobServiceConfiguration>
    {
        /// <summary>
        /// Settable, so suspending and resuming processing can go through this property.
        /// </summary>
        BackgroundJosProcessingState State { get; set; }

        /// <summary>
        /// Background jobs provider
        /// </summary>
        IBackgroundJobsProvider BackgroundJobsProvider { get; }

        /// <summary>
        /// Pushes new job to background jobs queue for later execution
        /// </summary>
        IBackgroundJob PushJobToStart(BackgroundJobRequest backgroundJobRequest);

        /// <summary>
        /// Settings of specified background job type have been updated
        /// </summary>
        void UpdateBackgroundJobSettings(BackgroundJobSettings backgroundJobSettings);

        /// <summary>
        /// Reset batch size, max concurrency and throttling bandwidth for specified job type
        /// to default
        /// </summary>
        void ResetBackgroundJobSettings(BackgroundJobType backgroundJobType);

        /// <summary>
        /// Cancel specified background job
        /// </summary>
        void CancelJob(Guid jobId);

        /// <summary>
        /// Cancel child job
        /// </summary>
        /// <param name="parentJobId">Parent job Id</param>
        /// <param name="childJobId">Child job Id</param>
        void CancelChildJob(Guid parentJobId, Guid childJobId);
        /// <summary>
        /// Takes an AgentIdsCollection, whereas the management contract takes a
        /// CancelAgentJobsRequest.
        /// </summary>
        void CancelAllJobsForAgents(AgentIdsCollection agentIds);
    }
}
