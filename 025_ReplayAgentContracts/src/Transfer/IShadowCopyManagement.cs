/*
 * Declares a one-operation WCF REST contract, registered under shadowcopy/, that reports details
 * of VSS writers on the agent as a GetVssWritersResponse.
 */
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Transfer;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.Transfer
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("shadowcopy/")]
    [Description(
        "This interface allows retrieving of some diagnostic information about the Volume Shadow Copy service (VSS).")]
    public interface IShadowCopyManagement
    {
        /// <summary>
        /// A GET on writers/ with no parameters, where failures surface as ServerError faults and
        /// the trailing slash is part of the template.
        /// </summary>
        [WebGet(UriTemplate = "writers/")]
        [Description("Gets detailed information about Volume Shadow Copy Service (VSS) writers installed on the Agent.")]
        [FaultContract(typeof(ServerError))]
        GetVssWritersResponse GetWriters();
    }
}
