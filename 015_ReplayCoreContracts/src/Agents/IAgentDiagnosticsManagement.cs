/*
 * WCF REST contract under the agentdiag/ service path. A GET streams an agent's log, and a DELETE
 * restarts its service; both declare ServerError as their fault.
 */
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Agents
{
	[ServiceContract(Namespace = WCFServiceModelConstants.Namespace)]
	[ManagementService("agentdiag/")]
	public interface IAgentDiagnosticsManagement
	{
		/// <summary>
		/// The log is written into the supplied response stream instead of being returned. agentId
		/// is bound from the URI template as a string.
		/// </summary>
		[WebGet(UriTemplate = "{agentId}/log/"), Description(@"Gets the entire contents of the replay.log file.")]
		[FaultContract(typeof(ServerError))]
		void GetLog(string agentId, [ResponseStream] Stream responseStream);

		[WebInvoke(UriTemplate = "{agentId}/service/", Method = "DELETE"), Description(@"Stops, forcibly kills (if necessary), and re-starts the service.")]
		[FaultContract(typeof(ServerError))]
		void RestartService(string agentId);
	}
}
