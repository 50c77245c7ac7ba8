using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
	/// <summary>
	/// Microsoft Hyper-V configuration file type.
	/// </summary>
	[Serializable]
	[DataContract(Namespace = "http://ralridor.com/management/api/2010/05", Name = "hyperVConfigurationFileType")]
	public enum HyperVConfigurationFileType
	{
		/// <summary>
		/// Not a VM config file.
		/// </summary>
		[EnumMember]
		None,

		/// <summary>
		/// Generation 2 VM config file VMWare.vmcx.
		/// </summary>
		[EnumMember]
		Vmcx,

		/// <summary>
		/// Generation 2 VM config file (non binary format) VMWare.vmrs.
		/// </summary>
		[EnumMember]
		Vmrs,

		/// <summary>
		/// Generation 2 VM config file, contains secure boot settings and virtual TPM state VMGS.vmgs.
		/// </summary>
		[EnumMember]
		Vmgs,

		/// <summary>
		/// Generation 1 VM config file vmXXXXX.xml.
		/// </summary>
		[EnumMember]
		Xml
	}
}
