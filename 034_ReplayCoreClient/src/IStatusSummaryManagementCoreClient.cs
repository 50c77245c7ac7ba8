namespace Replay.Core.Client
{
    using System.ServiceModel;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Exceptions;
    using WCFClientBase;
    using Replay.Common.Contracts.Security;
    using Replay.Core.Contracts.StatusSummary;
    using System.Threading.Tasks;
    

    /// <summary>
    /// Client to management status and summary core
    /// </summary>
    public interface IStatusSummaryManagementCoreClient 
    {
        /// <summary>
        /// Resets connection to management status and summary core service.
        /// Manual reset is required after communication exceptions like proplonged server delays, etc.
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets a summary of core status 
        /// </summary>
        /// <returns>Summary <see cref="StatusSummaryInfo"/></returns>
        StatusSummaryInfo GetStatusSummary();

        /// <summary>
        /// Starts the get status summary.
        /// </summary>
        /// <returns></returns>
        Task<StatusSummaryInfo> StartGetStatusSummary();

        /// <summary>
        /// Gets a summary of core status 
        /// </summary>
        /// <returns>Summary <see cref="StatusSummaryInfo"/></returns>
        CachedResponse<StatusSummaryInfo> CachedGetStatusSummary(string knownETag);

        /// <summary>
        /// Starts the cached get status summary.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<StatusSummaryInfo>> StartCachedGetStatusSummary(string knownETag);

        /// <summary>
        /// Gets dashboard summary of core status 
        /// </summary>
        /// <returns>Dashboard Summary <see cref="DashboardInfo"/></returns>
        DashboardInfo GetDashboardInfo();

        /// <summary>
        /// Starts the get dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<DashboardInfo> StartGetDashboardInfo();

        /// <summary>
        /// Gets dashboard summary of core status 
        /// </summary>
        /// <returns>Dashboard Summary <see cref="DashboardInfo"/></returns>
        CachedResponse<DashboardInfo> CachedGetDashboardInfo(string knownETag);

        /// <summary>
        /// Starts the cached get dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<DashboardInfo>> StartCachedGetDashboardInfo(string knownETag);

        /// <summary>
        /// Gets the core system info.
        /// </summary>
        CoreSystemInfo GetCoreSystemInfo();

        /// <summary>
        /// Starts the get core system information.
        /// </summary>
        /// <returns></returns>
        Task<CoreSystemInfo> StartGetCoreSystemInfo();

        /// <summary>
        /// Gets the core system info or returns null if cached data is not modified
        /// </summary>
        CachedResponse<CoreSystemInfo> CachedGetCoreSystemInfo(string knownETag);

        /// <summary>
        /// Starts the cached get core system information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<CoreSystemInfo>> StartCachedGetCoreSystemInfo(string knownETag);

        /// <summary>
        /// Gets the core events info.
        /// </summary>
        CoreEventsInfo GetCoreEventsInfo(CoreEventsInfoRequest infoRequest);

        /// <summary>
        /// Starts the get core events information.
        /// </summary>
        /// <returns></returns>
        Task<CoreEventsInfo> StartGetCoreEventsInfo(CoreEventsInfoRequest infoRequest);

        /// <summary>
        /// Gets info about latest events
        /// </summary>
        CoreEventsInfo GetLatestEvents();

        /// <summary>
        /// Starts the get latest events.
        /// </summary>
        /// <returns></returns>
        Task<CoreEventsInfo> StartGetLatestEvents();

        /// <summary>
        /// Gets the core events info or returns null if cached data is not modified
        /// </summary>
        CachedResponse<CoreEventsInfo> CachedGetLatestEvents(string knownETag);

        /// <summary>
        /// Starts the cached get latest events.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<CoreEventsInfo>> StartCachedGetLatestEvents(string knownETag);

        /// <summary>
        /// Gets the core home info.
        /// </summary>
        CoreHomeInfo GetCoreHomeInfo();

        /// <summary>
        /// Starts the get core home information.
        /// </summary>
        /// <returns></returns>
        Task<CoreHomeInfo> StartGetCoreHomeInfo();

        /// <summary>
        /// Gets the core home info.
        /// </summary>
        CachedResponse<CoreHomeInfo> CachedGetCoreHomeInfo(string knownETag);

        /// <summary>
        /// Starts the cached get core home information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<CoreHomeInfo>> StartCachedGetCoreHomeInfo(string knownETag);

        /// <summary>
        /// Gets information about any failed services known to the core
        /// </summary>
        /// <returns></returns>
        FailedServicesInfo GetFailedServicesInfo();

        /// <summary>
        /// Starts the get failed services information.
        /// </summary>
        /// <returns></returns>
        Task<FailedServicesInfo> StartGetFailedServicesInfo();

        /// <summary>
        /// Gets information about any failed services known to the core
        /// </summary>
        /// <returns></returns>
        CachedResponse<FailedServicesInfo> CachedGetFailedServicesInfo(string knownETag);

        /// <summary>
        /// Starts the cached get failed services information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<FailedServicesInfo>> StartCachedGetFailedServicesInfo(string knownETag);

        /// <summary>
        /// Retries starting any failed services as documented in the FailedServicesInfo
        /// object returned by GetFailedServicesInfo
        /// </summary>
        void RetryStartFailedServices();

        /// <summary>
        /// Starts the retry start failed services.
        /// </summary>
        /// <returns></returns>
        Task StartRetryStartFailedServices();

		/// <summary>
		/// Gets a summary of an agent status 
		/// </summary>
		/// <returns>/>Summary <see cref="AgentDashboardInfo"/></returns>
        AgentDashboardInfo GetAgentDashboardInfo(string agentId);

		/// <summary>
		/// Starts the get agent dashboard information.
		/// </summary>
		/// <returns></returns>
        Task<AgentDashboardInfo> StartGetAgentDashboardInfo(string agentId);

        /// <summary>
        /// Gets a summary of an agent status, or returns null result if cached data is not modified
        /// </summary>
        /// <returns>/>Summary <see cref="AgentDashboardInfo"/></returns>
        CachedResponse<AgentDashboardInfo> CachedGetAgentDashboardInfo(string agentId, string knownETag);

        /// <summary>
        /// Starts the cached get agent dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<AgentDashboardInfo>> StartCachedGetAgentDashboardInfo(string agentId, string knownETag);

        /// <summary>
        /// Gets a summary of the DVM repositories 
        /// </summary>
        /// <returns>/>Summary <see cref="RepositoriesDashboardInfoCollection"/></returns>
        RepositoriesDashboardInfoCollection GetDvmRepositoriesDashboardInfo();

        /// <summary>
        /// Starts the get DVM repositories dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<RepositoriesDashboardInfoCollection> StartGetDvmRepositoriesDashboardInfo();

        /// <summary>
        /// Gets a summary of the DVM repositories, or returns null result if cached data is not modified
        /// </summary>
        /// <returns>/>Summary <see cref="RepositoriesDashboardInfoCollection"/></returns>
        CachedResponse<RepositoriesDashboardInfoCollection> CachedGetDvmRepositoriesDashboardInfo(string knownETag);

        /// <summary>
        /// Starts the cached get DVM repositories dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<RepositoriesDashboardInfoCollection>> StartCachedGetDvmRepositoriesDashboardInfo(string knownETag);

        /// <summary>
        /// Gets a summary of O3E Phantom repositories 
        /// </summary>
        /// <returns>Summary <see cref="O3EPhantomRepositoryDashboardInfoCollection"/></returns>
        O3EPhantomRepositoryDashboardInfoCollection GetO3EPhantomRepositoriesDashboardInfo();

        /// <summary>
        /// Starts the get O3 E phantom repositories dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<O3EPhantomRepositoryDashboardInfoCollection> StartGetO3EPhantomRepositoriesDashboardInfo();

        /// <summary>
        /// Gets a summary of O3E Phantom repositories, or returns null result if cached data is not modified 
        /// </summary>
        /// <returns>Summary <see cref="O3EPhantomRepositoryDashboardInfoCollection"/></returns>
        CachedResponse<O3EPhantomRepositoryDashboardInfoCollection> CachedGetO3EPhantomRepositoriesDashboardInfo(string knownETag);

        /// <summary>
        /// Starts the cached get O3 E phantom repositories dashboard information.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<O3EPhantomRepositoryDashboardInfoCollection>> StartCachedGetO3EPhantomRepositoriesDashboardInfo(string knownETag);

    }
}
