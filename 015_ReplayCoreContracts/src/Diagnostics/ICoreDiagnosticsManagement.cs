/*
 * Declares the WCF REST contract for core diagnostics and service control under the corediag/
 * management path. A POST starts diagnostic gathering through a background job. Stop and restart
 * are reached through DELETE routes, a PUT on stop/ cancels a pending shutdown, and GET state/
 * reports the current ServiceState. Every operation declares ServerError as its fault contract.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Diagnostics
{
    [ServiceContractAttribute(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("corediag/")]
    [Description(@"This interface provides diagnostic features of Rapid Recovery. Through this interface, logs for the Core and all protected agents can be collected or uploaded to the log server. In addition, various types of diagnostic information can be gathered, including information about the server logs, the system hardware, disk subsystem status, and aggregate system status.")]
    public interface ICoreDiagnosticsManagement
    
    {
       
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "diagnostic-info/")]
        [FaultContract(typeof (ServerError))]
        [Description("Starts gathering diagnostic information via a background job; returns StartGatheringDiagnosticInformationResponse.")]
        StartGatheringDiagnosticInformationResponse StartGatheringDiagnosticInfo(CollectDiagnosticInfoJobRequest request);

        /// <summary>
        /// cancelAllJobs arrives as a string path segment because UriTemplate path variables bind
        /// only to strings, so the implementation has to parse it.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "restart/{cancelAllJobs}")]
        [FaultContract(typeof(ServerError))]
        [Description("Stops, forcibly kills (if necessary), and re-starts the service.")]
        void RestartService(string cancelAllJobs);

        [OperationContract]
        [WebInvoke(Method = "DELETE", UriTemplate = "stop/{cancelAllJobs}")]
        [FaultContract(typeof(ServerError))]
        [Description("Stops, forcibly kills (if necessary)")]
        void StopService(string cancelAllJobs);

        /// <summary>
        /// Shares the stop/ path with StopService but is told apart by HTTP method, PUT here and
        /// DELETE there, and it takes no job-cancel argument.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "stop/")]
        [FaultContract(typeof(ServerError))]
        [Description("Cancel restart or stop service if shutdown was started without cancel jobs")]
        void CancelStopService();

        [OperationContract]
        [WebInvoke(Method = "GET", UriTemplate = "state/")]
        [FaultContract(typeof(ServerError))]
        [Description("Get current service state of Core service")]
        ServiceState GetCurrentServiceState();
    }

    /// <summary>
    /// Returned by GetCurrentServiceState. Running is 0, the default value, and it is followed by
    /// StopPending and RestartPending.
    /// </summary>
    public enum ServiceState
    {
        Running,
        StopPending,
        RestartPending,
    }
}
