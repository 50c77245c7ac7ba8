using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// Interface represents management interface to access and manage a hyper-v virtual machine metadata.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hypervMachine/")]
	[Description("Interface implemented by the agent metadata service, which maintains, caches, and returns agent metadata.")]
	public interface IHyperVMachineMetadataManagement
	{
		/// <summary>
		/// This is a REST service handler for getting short virtual machine metadata
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		/// <param name="machineId">virtual machine id</param>
		/// <returns>agent metadata</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "{machineId}/metadata/")]
		[Description("Gets short machine metadata for the hyperV virtual machine")]
		HyperVVirtualMachineMetadata GetVirtualMachineMetadata(string machineId);

		/// <summary>
		/// This is a REST service handler for getting short virtual machine state metadata
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		/// <param name="machineId">virtual machine id</param>
		/// <returns>agent metadata</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "{machineId}/stateMetadata/")]
		[Description("Gets state metadata for the hyperV virtual machine")]
		HyperVVirtualMachineStateMetadata GetVirtualMachineStateMetadata(string machineId);

		/// <summary>
		/// This is a REST service handler for verifying cached machine credentials
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		/// <param name="machineId">virtual machine id</param>
		/// <returns>actual agent id</returns>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "{machineId}/connect")]
		[Description("Allows to verify connection to specified agent and returns actual agent ID.")]
		Guid VerifyConnect(string machineId);

		/// <summary>
		/// This is a REST service handler for verifying cached machine credentials
		/// </summary>
		/// <remarks>It is mapped to the HTTP GET method with the given URI template.</remarks>
		/// <param name="machineId">virtual machine id</param>
		/// <returns>actual agent id</returns>
		[FaultContract(typeof(ServerError))]
		[WebGet(UriTemplate = "{machineId}/connect/?useNtlmOnly={useNtlmOnly}")]
		[Description("Allows to verify connection to specified agent with optional authentication scheme and returns actual agent ID.")]
		Guid VerifyConnectWithOptionalAuthentication(string machineId, string useNtlmOnly);
	}
}
