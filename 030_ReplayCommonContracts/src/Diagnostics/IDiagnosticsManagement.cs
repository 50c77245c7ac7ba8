/*
 * WCF REST contract under diag/ for reading the log file and restarting the service. Both
 * operations report failures as ServerError faults.
 */
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Common.Contracts.Diagnostics
{
    [ServiceContract(Namespace = Constants.ManagementRoot)]
    [ManagementService("diag/")]
    [Description("This interface allows working with certain diagnostic features of Rapid Recovery. These features include the retrieval of the application logs, uploading of the session logs to the log server, and restarting of the Rapid Recovery service.")]
    public interface IDiagnosticsManagement
    {
        [FaultContract(typeof(WCFClientBase.ServerError))]
        [WebGet(UriTemplate = "log/")]
        [Description("Gets the entire contents of the core or agent log file.")]
        void GetLog([ResponseStream]Stream responseStream);

        [FaultContract(typeof(WCFClientBase.ServerError))]
        [WebInvoke(Method = "DELETE", UriTemplate = "service/")]
        [Description("Stops, forcibly kills (if necessary), and re-starts the service.")]
        void RestartService();
    }
}
