/*
 * Lets the install process report back to the core through a web endpoint. Progress is posted per
 * job, with the message type, progress and message all carried as URI path segments. A job's
 * status can be polled and is returned as an integer.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.PushInstall
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("pushinstallcomm/")]
    [Description("This interface allows communicating between the Core and PushInstall agent. INTERNAL USAGE ONLY")]
    public interface IPushInstallCommunication
    {
        /// <summary>
        /// All four values travel as path segments and arrive as strings, so the message text must
        /// be safe to place in a URI.
        /// </summary>
        [WebInvoke(UriTemplate = "setProgress/jobs/{jobId}/{messageType}/{progress}/{message}", Method = "POST")]
        [Description("This method is called by push install functionality on in order to track progress of remote agent installation. This method is for internal usage only.")]
        [FaultContract(typeof(ServerError))]
        void SetInstallationProgress(string jobId, string messageType, string progress, string message);

        /// <summary>
        /// Returns an int here, while IPushInstallService.GetInstallationStatus returns a JobStatus
        /// for a Guid job id.
        /// </summary>
        [WebGet(UriTemplate = "status/jobs/{jobId}")]
        [Description("Gets installation progress of child push install job.")]
        [FaultContract(typeof(ServerError))]
        int GetInstallationStatus(string jobId);
    }
}
