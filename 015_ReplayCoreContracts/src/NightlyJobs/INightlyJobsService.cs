/*
 * Defines the nightly jobs service. It raises start and completion events, takes job registrations
 * as descriptors, exposes settings and status, and reads or writes configuration by typed
 * NightlyJobId and agent Guid.
 */
using System;
using Replay.ServiceHost.Contracts.Services;

namespace Replay.Core.Contracts.NightlyJobs
{
    public interface
        INightlyJobsService : IConfigurableService<NightlyJobsConfiguration>
    {
        /// <summary>
        /// Both events use plain EventArgs, so handlers learn only that a run started or completed.
        /// </summary>
        event EventHandler<EventArgs> NightlyJobsStarted;
        event EventHandler<EventArgs> NightlyJobsCompleted;

        NightlyJobsSettings GetNightlyJobsSettings();
        NightlyJobsSettings GetNightlyJobsSettingsLight();

        void RegisterNightlyJob(NightlyJobDescriptor jobDescriptor);
        void CancelNightlyJobs();
        NightlyJobsStatus GetNightlyJobsStatus();
        NightlySettings GetJobConfiguration(NightlyJobId jobId, Guid agentId);
        NightlyJobSettingsStateCollection GetAgentNightlyJobs(Guid agentId);

        void SetNightlyJobsSettings(NightlyJobsSettings nightlyJobsSettings);
        void SetJobConfiguration(NightlyJobId jobId, Guid agentId, NightlySettings settings);
        void SetAgentNightlyJobs(Guid agentId, NightlyJobIdCollection enabledJobIds);
    }
}
