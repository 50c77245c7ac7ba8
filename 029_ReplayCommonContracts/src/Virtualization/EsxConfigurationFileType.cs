using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization
{
	/// <summary>
	/// VMware ESX configuration file type.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "esxConfigurationFileType")]
	public enum EsxConfigurationFileType
	{
		/// <summary>
		/// Not a VM config file.
		/// </summary>
		[EnumMember]
		None,

		/// <summary>
		/// VM configuration file (.vmx).
		/// </summary>
		[EnumMember]
		Vmx,

		/// <summary>
		/// VM BIOS state file (.nvram).
		/// </summary>
		[EnumMember]
		Nvram
	}
}
