namespace Replay.Core.Contracts.StatusSummary
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>Implements the exceptions and status contract.</summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("status/")]
    [Description(
        "This interface allows retrieving of status information about multiple services in the Core. Through this interface, information such as Core system information, failed services information, and latest Core event information. In addition, the ability to attempt to restart failed services is available via this interface.")]
    public interface IStatusSummaryManagement
    {
        /// <summary>Gets the Core-wide status summary.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the Core status.</returns>
        [WebGet(UriTemplate = "statusSummary")]
        [Description(
            "Get a summary of the status of all services including in the status summary API")]
        [FaultContract(typeof(ServerError))]
        StatusSummaryInfo GetStatusSummary();

        /// <summary>Gets the Core-wide dashboard info.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the Core dashboard info.</returns>
        [WebGet(UriTemplate = "dashboard")]
        [Description("Get the status info necessary to display the dashboard on the main screen")]
        [FaultContract(typeof(ServerError))]
        DashboardInfo GetDashboardInfo();

        /// <summary>Gets the Core-wide system information.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the Core system information.</returns>
        [WebGet(UriTemplate = "coreSystemInfo")]
        [Description("Gets core system info such as mounts, metadata, settings, repository configuration etc")]
        [FaultContract(typeof(ServerError))]
        CoreSystemInfo GetCoreSystemInfo();

        /// <summary>Gets the Core-wide system information.</summary>
        /// <param name="infoRequest">The information request.</param>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the Core events from a specific date.</returns>
        [WebInvoke(UriTemplate = "coreEventsInfo", Method = "POST")]
        [Description("Gets core events info such as events, jobs etc")]
        [FaultContract(typeof(ServerError))]
        CoreEventsInfo GetCoreEventsInfo(CoreEventsInfoRequest infoRequest);

        /// <summary>Gets the Core-wide system information.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the latest Core events which haven't been returned yet.</returns>
        [WebGet(UriTemplate = "latestEventsInfo")]
        [Description("Gets latest core events info such as events accumulated since last call to itself or start of core if call is first")]
        [FaultContract(typeof(ServerError))]
        CoreEventsInfo GetLatestEvents();

        /// <summary>Gets the Core-wide home information.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the Core home information.</returns>
        [WebGet(UriTemplate = "coreHomeInfo")]
        [Description("Gets core metadata and recent 10 alerts")]
        [FaultContract(typeof(ServerError))]
        CoreHomeInfo GetCoreHomeInfo();

        /// <summary>Gets the failed services Core information.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns names of failed services.</returns>
        [WebGet(UriTemplate = "failedServicesInfo")]
        [Description("Gets names of services failed to initialize")]
        [FaultContract(typeof(ServerError))]
        FailedServicesInfo GetFailedServicesInfo();

        /// <summary>Tries to "re-initialize" all the services which failed to initialize.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "restart/", Method = "POST")]
        [Description("Tries to restart failed services")]
        [FaultContract(typeof(ServerError))]
        void RetryStartFailedServices();

        /// <summary>Gets the Agent-specific dashboard contents</summary>
        /// <param name="agentId">The agent ID.</param>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        [WebGet(UriTemplate = "dashboard/{agentId}")]
        [Description("Get the status info for a specific Agent")]
        [FaultContract(typeof(ServerError))]
        AgentDashboardInfo GetAgentDashboardInfo(string agentId);

        /// <summary>Gets dashboard info about repositories.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>Repositories dashboard info.</returns>
        [WebGet(UriTemplate = "dashboardDvmRepositories")]
        [Description("Get dashboard info about repositories")]
        [FaultContract(typeof(ServerError))]
        RepositoriesDashboardInfoCollection GetDvmRepositoriesDashboardInfo();

        /// <summary>Gets dashboard info about O3E repositories.</summary>
        /// <exception cref="ServerError">Will be forwarded to the client.</exception>
        /// <returns>O3E repositories dashboard info.</returns>
        [WebGet(UriTemplate = "dashboardO3EPhantomRepositories")]
        [Description("Get o3e dashboard info about repositories")]
        [FaultContract(typeof(ServerError))]
        O3EPhantomRepositoryDashboardInfoCollection GetO3EPhantomRepositoriesDashboardInfo();

    }
}
