using System;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Cluster;
using Replay.Common.Contracts.Virtualization.HyperV;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Containers.Contracts.Collections;

namespace Replay.Agent.Contracts.HyperV.Metadata
{
	/// <summary>
	/// Interface for the hyper-v metadata service, which maintains, caches, and returns Hyper-V machine metadata.
	/// </summary>
	public interface IHyperVMetadataService
	{
		/// <summary>
		/// Gets the accessor for accessing to the volumes metadata files
		/// </summary>
		IHyperVDevicesMetadataStorage DevicesMetadataStorage { get; }

		/// <summary>
		/// Gets or builds the metadata for the Hyper-V server.
		/// </summary>
		/// <param name="metadataCredentials">credentials</param>
		/// <returns>The encapsulated metadata for the Hyper-V server.</returns>
		HyperVServerSummary GetServerMetadata(MetadataCredentials metadataCredentials);

		/// <summary>
		/// Gets or builds the metadata for the Hyper-V cluster.
		/// </summary>
		/// <param name="metadataCredentials">Machine credentials</param>
		/// <returns>The encapsulated metadata for the Hyper-V cluster.</returns>
		ClusterSummaryInfo GetClusterMetadata(MetadataCredentials metadataCredentials);

		/// <summary>
		/// Gets metadata about shared virtual disks on the cluster.
		/// </summary>
		HyperVSharedVhdxCollection GetSharedVirtualDisks();

		/// <summary>
		/// Returns the virtual machine metadata summary for the given virtual machine identifier.
		/// </summary>
		/// <param name="machineId">the identifier of the virtual machine</param>
		/// <returns>the summary information</returns>
		HyperVVirtualMachineMetadata GetVirtualMachineMetadata(Guid machineId);

		/// <summary>
		/// Gets the actual identifier of the virtual machine, reads real ID instead of cached metadata
		/// </summary>
		/// <param name="machineId">the virtual machine id</param>
		/// <returns>actual virtual machine id</returns>
		Guid VerifyVirtualMachineId(Guid machineId);

		/// <summary>
		/// Finds the WMI virtual machine instance using the given WMI service
		/// </summary>
		/// <param name="machineId">the id of the virtual machine to search</param>
		/// <returns>the encapsulated instance</returns>
		IHyperVWmiProtectedVM GetWmiVirtualMachineById(Guid machineId);

		/// <summary>
		/// Get change blocks map of the specified virtual device
		/// </summary>
		/// <param name="virtualMachineState">state of the target base virtual machine</param>
		/// <param name="volumeFiles">volume files from which to get the virtual device</param>
		/// <param name="volumeName">name of the volume associated with the virtual device</param>
		/// <returns>bitmap with changed indexes</returns>
		IBitmap GetVirtualDeviceChangedBlocks(IVirtualMachineState virtualMachineState, VolumeFilesCollection volumeFiles, string volumeName);
		/// <summary>
		/// Get allocation blocks map of the specified virtual device
		/// </summary>
		/// <param name="volumeName">name of the volume</param>
		/// <param name="virtualMachineState">state of the target base virtual machine</param>
		/// <returns>bitmap with allocated indexes</returns>
		IBitmap GetDeviceAllocatedBlocks(VolumeName volumeName, IVirtualMachineState virtualMachineState);
		/// <summary>
		/// Gets storage metadata for the agent host.
		/// </summary>
		/// <param name="virtualMachineState">A virtual machine state.</param>		
		/// <returns>The storage metadata for the agent host.</returns>
		HyperVVirtualMachineStorageMetadata GetMachineStorageMetadata(IVirtualMachineState virtualMachineState);

		/// <summary>
		/// Sets protection settings for the virtual machines
		/// </summary>
		/// <param name="virtualMachinesProtectionSettings">the collection of virtual machines protection settings</param>
		void SetVirtualMachineProtectionSettings(VirtualMachineProtectionSettingsCollection virtualMachinesProtectionSettings);

		/// <summary>
		/// Notification about file that is no longer protected
		/// </summary>
		void FileUnprotectedHandler(string filePath);

		/// <summary>
		/// Determines if file protection is single (no other vm file exists with the same name)
		/// </summary>
		bool IsFileProtectionSingle(string filePath);

		/// <summary>
		/// Determines if file is protected
		/// </summary>
		bool IsFileProtected(string filePath);
	}
}
