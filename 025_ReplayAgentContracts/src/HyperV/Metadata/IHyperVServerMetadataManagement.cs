using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.ServiceHost.Contracts.Hosting;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using WCFClientBase;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// Interface represents management interface to access and manage hyper-v server metadata.
	/// </summary>
	[ServiceContract(Namespace = Namespaces.ContractInterfacesNamespace)]
	[ManagementService("hypervServerMetadata/")]
	[Description("Interface implemented by the hyoerv metadata service, which maintains, caches, and returns server metadata.")]
	public interface IHyperVServerMetadataManagement
	{
		/// <summary>
		/// This is a REST service handler for getting full server metadata
		/// </summary>
		/// <param name="metadataCredentials">machine credentials</param>
		/// <returns>agent metadata</returns>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(UriTemplate = "fullMetadata", Method = "PUT")]
		[Description("Gets full metadata for the hyper-V server")]
		HyperVServerSummary GetServerMetadata(MetadataCredentials metadataCredentials);

		/// <summary>
		/// This is a REST service handler for setting protection settings for Hyper-V virtual machines
		/// </summary>
		/// <param name="virtualMachinesProtectionSettings">the collection of virtual machines protection settings</param>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(UriTemplate = "setVirtualMachineProtectionSettings", Method = "POST")]
		[Description("Sets protection settings for the specified Hyper-V virtual machines")]
		void SetVirtualMachineProtectionSettings(VirtualMachineProtectionSettingsCollection virtualMachinesProtectionSettings);

		/// <summary>
		/// This is a REST service handler for getting full metadata about Hyper-V server and cluster
		/// </summary>
		/// <param name="metadataCredentials">machine credentials</param>
		/// <returns>agent metadata</returns>
		[FaultContract(typeof (ServerError))]
		[WebInvoke(UriTemplate = "clusterFullMetadata", Method = "PUT")]
		[Description("Gets full metadata for the hyper-V server and cluster")]
		AgentMetadata GetClusterMetadata(MetadataCredentials metadataCredentials);

		/// <summary>
		/// This is a REST service handler for getting metadata about shared virtual disks on the cluster
		/// </summary>
		/// <returns>HyperVSharedVhdxCollection object</returns>
		[FaultContract(typeof (ServerError))]
		[WebGet(UriTemplate = "getSharedVirtualDisks")]
		[Description("Gets metadata about shared virtual disks on the hyper-V cluster")]
		HyperVSharedVhdxCollection GetSharedVirtualDisks();
	}
}
