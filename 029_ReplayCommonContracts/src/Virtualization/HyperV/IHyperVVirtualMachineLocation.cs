using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using System;

namespace Replay.Common.Contracts.Virtualization.HyperV
{
	/// <summary>
	/// Hyper-V server location.
	/// </summary>
	public interface IHyperVVirtualMachineLocation : IVirtualMachineLocation
	{
		/// <summary>
		/// Host name or IP address of Hyper-V hypervisor to export into.
		/// </summary>
		string HyperVServerAddress { get; set; }

		/// <summary>
		/// TCP port number of Hyper-V server where WinRM listens.
		/// </summary>
		uint Port { get; set; }

		/// <summary>
		/// Full UNC path to the folder must be provided on Hyper-V hypervisor target host to export VM virtual drive files into.
		/// </summary>
		string VirtualDisksLocation { get; set; }

		/// <summary>
		/// Name of Windows account with "Hyper-V Administrator" role required to access Hyper-V server.
		/// </summary>
		string UserName { get; set; }

		/// <summary>
		/// Password for Windows account with "Hyper-V Administrator" role required to access Hyper-V server.
		/// </summary>
		string Password { get; set; }

		/// <summary>
		/// ID of Cloud host credentials needed for Hyper-V export.
		/// </summary>
		Guid CredentialsAccountId { get; set; }

		/// <summary>
		/// Enable consolidation creation during Hyper-V export.
		/// </summary>
		HyperVExtendedParameters ExtendedParameters { get; set; }

		/// <summary>
		/// Upload VM config files (vmcx, vmrs, vmgs, xml) to target Hyper-V logical volume and creates a new vm based on them.
		/// </summary>
		bool UseVirtualMachineConfigurationFiles { get; set; }

		/// <summary>
		/// Changed behavior of export, now for VMX it affects destination machine creation
		/// </summary>
		UserSnapshotType SnapshotsType { get; set; }
	}
}
