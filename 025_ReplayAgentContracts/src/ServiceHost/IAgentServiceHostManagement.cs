/*
 * WCF REST contract under agentServiceHost/ for changing the port on which the agent listens for
 * REST calls.
 */
namespace Replay.Agent.Contracts.ServiceHost
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Common.Contracts.ServiceHost;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("agentServiceHost/")]
	[Description("This interface allows manipulating the ServiceHost of an Rapid Recovery Agent. The port number used by the Agent" +
		" to listen for incoming REST calls can be set.")]
	public interface IAgentServiceHostManagement
	{
		/// <summary>
		/// Once the change takes effect, requests must go to the port carried in
		/// AgentPortChangeRequest rather than the one this request used.
		/// </summary>
		[OperationContract]
		[WebInvoke(UriTemplate = "port", Method = WebRequestMethods.Http.Post)]
		[Description("Changes port number used by server which listens for incoming REST calls.")]
		[FaultContract(typeof(ServerError))]
		void ChangePort(AgentPortChangeRequest portChangeRequest);
	}
}
