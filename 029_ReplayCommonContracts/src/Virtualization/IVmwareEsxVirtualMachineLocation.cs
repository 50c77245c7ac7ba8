using System;
using System.ComponentModel.DataAnnotations;
using Replay.Common.Contracts.Resources;

namespace Replay.Common.Contracts.Virtualization
{
	/// <summary>
	/// Allocation policy for placing the disks on a datastore in VMware ESX virtual machine event export.
	/// </summary>
	public enum VmwareEsxDiskAllocation
	{
		/// <summary>
		/// Allocation policy set to placing disks in the same directory as vmx file.
		/// This option is not support by any UI.
		/// </summary>
		[Display(Name = "VmwareEsxDiskAllocation_Automatic", ResourceType = typeof(VirtualizationLocalization))]
		Automatic,

		/// <summary>
		/// Allocation policy set to placing disks in the specific directory on the same datastore as vmx file.
		/// </summary>
		[Display(Name = "VmwareEsxDiskAllocation_Manual", ResourceType = typeof(VirtualizationLocalization))]
		Manual,

		/// <summary>
		/// Allocation policy set to placing disks on the datastore provided by the vmx file path in virtual machine config.
		/// </summary>
		[Display(Name = "VmwareEsxDiskAllocation_WithVM", ResourceType = typeof(VirtualizationLocalization))]
		WithVM
	}

	/// <summary>
	/// Disk provisioning option for VMware ESX virtual machine event export.
	/// </summary>
	public enum VmwareEsxDiskProvisioning
	{
		/// <summary>
		/// Provisioning option set to thin.
		/// </summary>
		Thin,

		/// <summary>
		/// Provisioning option set to thick.
		/// </summary>
		Thick
	}

	/// <summary>
	/// Specifies VmwareEsxVirtualMachineLocation interface.
	/// </summary>
	public interface IVmwareEsxVirtualMachineLocation : IVirtualMachineLocation
	{
		/// <summary>
		/// UUID of ESX machine.
		/// </summary>
		string Uuid { get; set; }

		/// <summary>
		/// vCenter server host name or IP address.
		/// </summary>
		string VcenterHost { get; set; }

		/// <summary>
		/// vCenter server port.
		/// </summary>
		int VcenterPort { get; set; }

		/// <summary>
		/// Login to ESX API for machine creation.
		/// </summary>
		string UserName { get; set; }

		/// <summary>
		/// Password to ESX API for machine creation.
		/// </summary>
		string Password { get; set; }

		/// <summary>
		/// ID of credentials account needed for VMware ESX export.
		/// </summary>
		Guid CredentialsAccountId { get; set; }

		/// <summary>
		/// Provider's datastore GUID (EntityId).
		/// </summary>
		string DatastoreId { get; set; }

		/// <summary>
		/// Provider's resource pool GUID (EntityId).
		/// </summary>
		string ResourcePoolId { get; set; }

		/// <summary>
		/// Provider's compute resource GUID (EntityId).
		/// </summary>
		string ComputeResourceId { get; set; }
		
		/// <summary>
		/// Provider's datacenter GUID (EntityId).
		/// </summary>
		string DatacenterId { get; set; }

		/// <summary>
		/// Policy allocation parameter.
		/// </summary>
		VmwareEsxDiskAllocation AllocationPolicy { get; set; }

		/// <summary>
		/// Disk provisioning parameter.
		/// </summary>
		VmwareEsxDiskProvisioning Provisioning { get; set; }

		/// <summary>
		/// List of DiskStorageMapping instances. Maps source disk to destination datastore.
		/// </summary>
		VmwareEsxDiskStorageMappingCollection DiskStorageMappings { get; }

		/// <summary>
		/// Virtual machine version of destination machine.
		/// </summary>
		string VirtualMachineVersion { get; set; }

		/// <summary>
		/// Preferred transport to use for exporting virtual disks.
		/// </summary>
		string PreferredTransport { get; set; }

		/// <summary>
		/// Secure Boot parameter of the destination virtual machine.
		/// </summary>
		bool SecureBoot { get; set; }

		/// <summary>
		/// Storage profile Id for destination virtual machine.
		/// </summary>
		string StorageProfileId { get; set; }

		/// <summary>
		/// Uploads vmx and nvram file into datastore and use them to create target machine.
		/// </summary>
		bool UseVirtualMachineConfigurationFiles { get; set; }

		/// <summary>
		/// Exports a virtual machine where a new UUID is assigned in ESXi vSphere so there are no conflicts
		/// with other virtual machines in the same inventory and does not cause "the virtual machine may have been moved or copied" message in ESXi vSphere.
		/// </summary>
		bool GenerateNewMacAddressAndUuid { get; set; }

		/// <summary>
		/// Removes "rapidRecovery.recoveryPointsnapshotkeys" from target virtual machine or does not export it if UseVirtualMachineConfigurationFiles is set.
		/// Rapid recovery keys might conflict with VSS state in case UseVirtualMachineConfigurationFiles is set.
		/// </summary>
		bool RemoveRapidRecoveryKeys { get; set; }

		/// <summary>
		/// Folder Id of destination virtual machine.
		/// </summary>
		string FolderId { get; set; }
	}
}
