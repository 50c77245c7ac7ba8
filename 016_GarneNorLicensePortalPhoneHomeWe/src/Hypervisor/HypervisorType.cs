using System.Runtime.Serialization;

namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts.Hypervisor
{
	/// <summary>
	/// Represents hypervisor type
	/// </summary>
	[DataContract]
	public enum HypervisorType
	{
		/// <summary>
		/// Undefined type
		/// </summary>
		[EnumMember]
		Undefined = 0,

		/// <summary>
		/// Hyper-V server
		/// </summary>
		[EnumMember]
		HyperVServer = 1,

		/// <summary>
		/// Hyper-V cluster
		/// </summary>
		[EnumMember]
		HyperVCluster = 2,

		/// <summary>
		/// VMWare ESX server
		/// </summary>
		[EnumMember]
		EsxServer = 3,

		/// <summary>
		/// Cluster
		/// </summary>
		[EnumMember]
		Cluster = 4
	}
}
