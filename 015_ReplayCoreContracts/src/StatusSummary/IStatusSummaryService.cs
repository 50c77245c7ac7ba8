namespace Replay.Core.Contracts.StatusSummary
{
    using System;

    using Replay.ServiceHost.Contracts.Services;

    /// <summary>Provides status and event report generation functionality.</summary>
    public interface IStatusSummaryService : IService
    {
        /// <summary>Returns information about the summary status of the Core.</summary>
        /// <returns>Information required for the status summary.</returns>
        StatusSummaryInfo SelectStatusSummary();

        /// <summary>Returns information about the dashboard status of the Core.</summary>
        /// <returns>Information required for the status dashboard.</returns>
        DashboardInfo SelectDashboardInfo();

        /// <summary>Returns core system info such as mounts, metadata, settings, repository configuration etc.</summary>
        /// <returns>Information required for the status dashboard.</returns>
        CoreSystemInfo SelectCoreSystemInfo();

        /// <summary>Returns core events info such as events, jobs etc.</summary>
        /// <returns>Information required for the status dashboard.</returns>
        CoreEventsInfo SelectCoreEventsInfo(DateTime fromDate, uint recordCount);

        /// <summary>Returns latest core events info such as events accumulated since last call to itself or start of core if call is first.</summary>
        /// <returns>Information required for the status dashboard.</returns>
        CoreEventsInfo GetLatestEvents();

        /// <summary>Returns core system home metadata and recent 10 alerts.</summary>
        /// <returns>Information required for the status dashboard.</returns>
        CoreHomeInfo SelectCoreHomeInfo();

        /// <summary>Returns information about the failed services.</summary>
        /// <returns>Information about failed services.</returns>
        FailedServicesInfo SelectFailedServicesInfo();

        /// <summary>Retries to start the failed services.</summary>
        void RetryStartFailedServices();

        /// <summary>Returns information from Agent-specific dashboard contents</summary>
        /// <returns/>
        AgentDashboardInfo SelectAgentDashboardInfo(Guid agentId);

        /// <summary>Gets the status information for each repository.</summary>
        /// <returns>The status for each repository.</returns>
        RepositoriesDashboardInfoCollection GetDvmRepositoriesDashboardInfo();

        /// <summary>
        /// Gets the o3e status information for each repository.
        /// </summary>
        /// <returns>
        /// The o3e status for each repository.
        /// </returns>
        O3EPhantomRepositoryDashboardInfoCollection GetO3EPhantomRepositoriesDashboardInfo();
    }
}
