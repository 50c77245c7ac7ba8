namespace Replay.Agent.Contracts.HyperV.Pairing
{
	using System.ComponentModel;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Agent.Contracts.Pairing;
	using Replay.Common.Contracts.CollectionDataContracts;
	using Replay.Common.Contracts.Pairing;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	/// <summary>
	/// The interface that declares the REST-based contracts for pairing management of the Hyper-V agent
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hyperVpair/")]
	[Description("This interface allows manipulating the pairing of an Rapid Recovery Core and Hyper-V virtual machines. The features supported include pairing and un-pairing a Hyper-V virtual machine with a Core.")]
	public interface IHyperVPairManagement
	{
		/// <summary>
		/// Sets up an relationship between a Core and the Hyper-V virtual machines.
		/// </summary>
		/// <param name="agentPairingSettings">defines the configuration and credentials for the paired relationship</param>
		/// <returns>the result of the agent pairing operation</returns>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "PUT", UriTemplate = "pair")]
		[Description("Sets up relationship between a Core and the Hyper-V VM.")]
		AgentPairingResult Pair(AgentPairingSettings agentPairingSettings);

		/// <summary>
		/// Gets the pairing settings of the Hyper-V virtual machines which includes agent IDs, paired Core name and security certificate thumbprints.
		/// </summary>
		/// <returns>the combined hyper-v pairing settings</returns>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "getPairingSettings")]
		[Description("Gets pairing settings of the Hyper-V VMs which includes agent IDs, paired Core name and security certificate thumbprints.")]
		HyperVAgentPairingSettings GetPairingSettings();

		/// <summary>
		/// Removes the relationship between the Hyper-V VMs and a Core.
		/// </summary>
		/// <param name="agentIds">collection of ids of the Hyper-V VMs that were paired with the relevant Core</param>
		[FaultContract(typeof(ServerError))]
		[WebInvoke(Method = "POST", UriTemplate = "removePairing")]
		[Description("Removes relationship between the Hyper-V VMs and a Core.")]
		void RemovePairing(GuidCollection agentIds);
	}
}
