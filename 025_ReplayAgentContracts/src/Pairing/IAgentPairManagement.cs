/*
 * WCF REST contract for pairing the agent with a Core under the pair/ path: pair, read settings,
 * two connection checks and unpair. Three operations share the empty UriTemplate, so the HTTP verb
 * alone selects among them: PUT pairs, GET reads settings and DELETE unpairs.
 */
namespace Replay.Agent.Contracts.Pairing
{
	using System;
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Common.Contracts.Pairing;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("pair/")]
	[Description("This interface allows manipulating the pairing of an Rapid Recovery Agent and Core. The features supported" +
		" include pairing and un-pairing an Agent with a Core. In addition, verification of the connection between a paired Agent" +
		" and Core and retrieving the pairing settings are supported via this interface.")]
	public interface IAgentPairManagement
	{
		[OperationContract]
		[WebInvoke(UriTemplate = "", Method = WebRequestMethods.Http.Put)]
		[Description("Sets up relationship between a Core and the Agent including security certificates exchange.")]
		[FaultContract(typeof(ServerError))]
		AgentPairingResult Pair(AgentPairingSettings agentPairingSettings);

		[OperationContract]
		[WebGet(UriTemplate = "")]
		[Description("Gets pairing settings of the Agent which includes agent ID, paired Core name and security certificate thumbprints.")]
		[FaultContract(typeof(ServerError))]
		AgentPairingSettings GetPairingSettings();

		/// <summary>
		/// Both checks return the agent ID as a Guid, which a caller can compare with the ID it
		/// expects to confirm it reached the right agent.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "connect")]
		[Description("Allows to verify connection to specified agent and returns actual agent ID.")]
		[FaultContract(typeof(ServerError))]
		Guid VerifyConnect();

		/// <summary>
		/// useNtlmOnly arrives as text from the query string, e.g. connect/?useNtlmOnly=true yields
		/// "true"; how it is parsed is up to the implementation.
		/// </summary>
		[OperationContract]
		[WebGet(UriTemplate = "connect/?useNtlmOnly={useNtlmOnly}")]
		[Description("Allows to verify connection to specified agent with optional authentication scheme and returns actual agent ID.")]
		[FaultContract(typeof(ServerError))]
		Guid VerifyConnectWithOptionalAuthentication(string useNtlmOnly);

		[OperationContract]
		[WebInvoke(UriTemplate = "", Method = "DELETE")]
		[Description("Removes relationship between the Agent and a Core.")]
		[FaultContract(typeof(ServerError))]
		void RemovePairing();
	}
}
