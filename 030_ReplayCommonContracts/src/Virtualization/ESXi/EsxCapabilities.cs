using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization;

namespace Replay.Common.Contracts.Virtualization.ESXi
{
	/// <summary>
	/// Contains the capabilities of the ESX Server in details
	/// </summary>
	[DataContract(Name = "EsxCapabilities", Namespace = MasterProtocol.Namespace)]
	public class EsxCapabilities : TargetCapabilities
	{
		/// <summary>
		/// Neither collection is initialized, so VirtualNetworks and NetworkAdapterTypes are null
		/// until set.
		/// </summary>
		public EsxCapabilities()
		{
		}

		/// <summary>
		/// Gets or sets virtual networks
		/// </summary>
		[DataMember(Name = "virtualNetworks")]
		public VirtualNetworksCollection VirtualNetworks
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets network adapter types
		/// </summary>
		[DataMember(Name = "networkAdapterTypes")]
		public NetworkAdapterTypeCollection NetworkAdapterTypes
		{
			get;
			set;
		}
	}
}
