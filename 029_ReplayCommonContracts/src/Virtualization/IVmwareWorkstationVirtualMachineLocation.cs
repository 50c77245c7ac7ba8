using System;

namespace Replay.Common.Contracts.Virtualization
{
	/// <summary>
	/// VMWare Workstation export specific properties.
	/// </summary>
	public interface IVmwareWorkstationVirtualMachineLocation : IVirtualMachineLocation
	{
		/// <summary>
		/// Destination path.
		/// </summary>
		string Path { get; }

		/// <summary>
		/// Resolves daily folder after export job starts.
		/// </summary>
		string FullTargetPath { get; }

		/// <summary>
		/// Space is pre-allocated upfront (normal) or is allocated on the first write (thin option).
		/// </summary>
		bool Preallocate { get; }

		/// <summary>
		/// Virtual hardware version. Drop-down list offering values from "Workstation 7" to "Workstation 15" (as per VMware Workstation version numbering).
		/// Default (and what is currently being used) is "Default."
		/// </summary>
		VmwareVersion Version { get; }

		/// <summary>
		/// ID of Cloud credentials needed for VMWare Workstation export.
		/// </summary>
		Guid CredentialsAccountId { get; set; }
	}

	/// <summary>
	/// VMWare Workstation version specification.
	/// </summary>
	public enum VmwareVersion
	{
		/// <summary>
		/// Default version.
		/// </summary>
		Default = 0,

		/// <summary>
		/// Version 7.
		/// </summary>
		Workstation7 = 7,

		/// <summary>
		/// Version 8.
		/// </summary>
		Workstation8 = 8,

		/// <summary>
		/// Version 9.
		/// </summary>
		Workstation9 = 9,

		/// <summary>
		/// Version 10.
		/// </summary>
		Workstation10 = 10,

		/// <summary>
		/// Version 11.
		/// </summary>
		Workstation11 = 11,

		/// <summary>
		/// Version 12.
		/// </summary>
		Workstation12 = 12,

		/// <summary>
		/// Version 14.
		/// </summary>
		Workstation14 = 14,

		/// <summary>
		/// Version 15.
		/// 
		/// NOTE: 16 should be used but as of VDDK 6.7 it does not support this version so it is downgraded to worstation 15.
		/// Use WS15 for appliance created VMs to avoid version upgrade (vmdk created by 6.7 VDDK does not upgrade to WS16),
		/// and use 16 (WS16) for protected servers that don't use VDDK.
		/// See this kb article for more information:
		/// https://kb.vmware.com/s/article/52995
		/// </summary>
		Workstation15 = 15
	}
}
