/*
 * Declares the client-side contract for nightly jobs: global settings, the set of jobs enabled per
 * agent, job configuration for all agents or for one agent, cancellation and status. Each
 * operation has a blocking call and a Start-prefixed twin that returns a Task of the same result,
 * so one interface serves both synchronous and asynchronous callers. The read operations also have
 * Cached forms that take a knownETag string and return the value wrapped in CachedResponse from
 * WCFClientBase. Jobs are addressed by a jobId string and agents by an agentId string.
 */
namespace Replay.Core.Client
{
    using System.Threading.Tasks;

    using Replay.Core.Contracts.NightlyJobs;

    using WCFClientBase;

    public interface INightlyJobsManagementCoreClient
    {
        void ResetConnection();

        NightlyJobsSettings GetNightlyJobsSettings();
        Task<NightlyJobsSettings> StartGetNightlyJobsSettings();

        /// <summary>
        /// The caller passes the ETag it already holds, and the result comes back wrapped in
        /// CachedResponse instead of as bare NightlyJobsSettings as in GetNightlyJobsSettings.
        /// </summary>
        CachedResponse<NightlyJobsSettings> CachedGetNightlyJobsSettings(
            string knownETag);

        Task<CachedResponse<NightlyJobsSettings>> StartCachedGetNightlyJobsSettings(
            string knownETag);

        /// <summary>
        /// Same return type and the same empty parameter list as GetNightlyJobsSettings, so the
        /// contract does not show how the Light read differs, and the two should not be treated as
        /// interchangeable.
        /// </summary>
        NightlyJobsSettings GetNightlyJobsSettingsLight();
        Task<NightlyJobsSettings> StartGetNightlyJobsSettingsLight();

        CachedResponse<NightlyJobsSettings> CachedGetNightlyJobsSettingsLight(
            string knownETag);

        Task<CachedResponse<NightlyJobsSettings>> StartCachedGetNightlyJobsSettingsLight(
            string knownETag);

        /// <summary>
        /// Takes a complete NightlyJobsSettings object rather than single fields, so the whole
        /// value is sent in one call.
        /// </summary>
        void SetNightlyJobsSettings(
            NightlyJobsSettings nightlyJobsConfiguration);

        Task StartSetNightlyJobsSettings(
            NightlyJobsSettings nightlyJobsConfiguration);

        NightlyJobSettingsStateCollection GetAgentNightlyJobs(
            string agentId);

        Task<NightlyJobSettingsStateCollection> StartGetAgentNightlyJobs(
            string agentId);

        CachedResponse<NightlyJobSettingsStateCollection> CachedGetAgentNightlyJobs(
            string agentId,
            string knownETag);

        Task<CachedResponse<NightlyJobSettingsStateCollection>> StartCachedGetAgentNightlyJobs(
            string agentId,
            string knownETag);

        /// <summary>
        /// Writes enabled jobs as a NightlyJobIdCollection, while GetAgentNightlyJobs reads them
        /// back as a NightlyJobSettingsStateCollection, so a read-modify-write round trip must map
        /// states to IDs.
        /// </summary>
        void SetAgentNightlyJobs(
            string agentId,
            NightlyJobIdCollection enabledJobIds);

        Task StartSetAgentNightlyJobs(
            string agentId,
            NightlyJobIdCollection enabledJobIds);

        /// <summary>
        /// Job-wide configuration keyed only by jobId; SetAgentJobConfiguration below takes the
        /// same NightlySettings plus an agentId to target one agent.
        /// </summary>
        void SetJobConfiguration(
            string jobId,
            NightlySettings settings);

        Task StartSetJobConfiguration(
            string jobId,
            NightlySettings settings);

        void SetAgentJobConfiguration(
            string jobId,
            string agentId,
            NightlySettings settings);

        Task StartSetAgentJobConfiguration(
            string jobId,
            string agentId,
            NightlySettings settings);

        NightlySettings GetJobConfiguration(
            string jobId);

        Task<NightlySettings> StartGetJobConfiguration(
            string jobId);

        CachedResponse<NightlySettings> CachedGetJobConfiguration(
            string jobId,
            string knownETag);

        Task<CachedResponse<NightlySettings>> StartCachedGetJobConfiguration(
            string jobId,
            string knownETag);

        NightlySettings GetAgentJobConfiguration(
            string jobId,
            string agentId);

        Task<NightlySettings> StartGetAgentJobConfiguration(
            string jobId,
            string agentId);

        CachedResponse<NightlySettings> CachedGetAgentJobConfiguration(
            string jobId,
            string agentId,
            string knownETag);

        Task<CachedResponse<NightlySettings>> StartCachedGetAgentJobConfiguration(
            string jobId,
            string agentId,
            string knownETag);

        /// <summary>
        /// Takes no job or agent ID, so it applies to nightly jobs as a whole rather than to a
        /// single job or agent.
        /// </summary>
        void CancelNightlyJobs();
        Task StartCancelNightlyJobs();

        NightlyJobsStatus GetNightlyJobsStatus();
        Task<NightlyJobsStatus> StartGetNightlyJobsStatus();

        CachedResponse<NightlyJobsStatus> CachedGetNightlyJobsStatus(
            string knownETag);

        Task<CachedResponse<NightlyJobsStatus>> StartCachedGetNightlyJobsStatus(
            string knownETag);
    }
}
