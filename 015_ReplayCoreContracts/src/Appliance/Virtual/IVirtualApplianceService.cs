using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Replay.Common.Contracts.Virtualization.ESXi;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    /// <summary>
    /// Adds virtual-only operations to the shared appliance service.
    /// </summary>
    public interface IVirtualApplianceService : IApplianceServiceBase
    {
        /// <summary>
        /// Gets descriptors for disks that are related to this Virtual Appliance
        /// </summary>
        /// <returns>Descriptors for disks that are used by this Virtual Appliance</returns>
        VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary();

        /// <summary>
        /// Free space on the given storage location, in bytes.
        /// </summary>
        ulong GetFreeSpace(VirtualApplianceStorageLocationBase storageLocation);

        VirtualApplianceStorageVolumeCollection GetApplianceVolumes();

        VirtualApplianceStorageVolumeCollection GetApplianceVolumesByRepository(string repositoryId);

        void ForceApplianceStorageMetadataUpdate();

        /// <summary>
        /// Retrieves the datastores which are reachable from current ESXi Appliance instance. Will throw if not running on ESXi host
        /// </summary>
        /// <returns>List of datastores reachable by this Appliance</returns>
        EsxDatastoreSummaryCollection GetDatastoresReachableByThisAppliance();
    }
}
