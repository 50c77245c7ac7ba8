/*
 * WCF REST contract under settings/ for reading and writing global agent settings.
 */
namespace Replay.Agent.Contracts.Settings
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("settings/")]
	[Description("This interface allows querying and setting Rapid Recovery Agent settings.")]
	public interface IAgentSettingsManagement
	{
		/// <summary>
		/// GET and PUT share the agent route and the AgentSettings type, so a settings object read
		/// here can be edited and sent back through SetAgentSettings.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "agent")]
		[Description("Gets general global Agent settings such as timeout settings and display name.")]
		[FaultContract(typeof(ServerError))]
		AgentSettings GetAgentSettings();

		[OperationContract]
		[WebInvoke(UriTemplate = "agent", Method = WebRequestMethods.Http.Put)]
		[Description("Applies general global Core settings such as timeout settings and display name.")]
		[FaultContract(typeof(ServerError))]
		void SetAgentSettings(AgentSettings agentSettings);
	}
}
