using System;
using Microsoft.Http;
using System.Threading.Tasks;

using Replay.Common.Contracts;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials;

using Replay.Core.Contracts.Appliance.Virtual;

using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Replay.Common.Contracts.Virtualization.ESXi;

using WCFClientBase;


namespace Replay.Core.Client
{
    /// <summary>
    /// Virtual appliance management client interface
    /// </summary>
    public interface IVirtualApplianceManagementCoreClient
    {
        /// <summary>
        /// Reset connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Setups the account information.
        /// </summary>
        /// <param name="accountInformation">The account information.</param>
        void SetupAccountInformation(HypervisorAccountInformation accountInformation);

        /// <summary>
        /// Starts the setup account information.
        /// </summary>
        /// <param name="accountInformation">The account information.</param>
        /// <returns>Task.</returns>
        Task StartSetupAccountInformation(HypervisorAccountInformation accountInformation);

        /// <summary>
        /// Gets the hypervisor account information.
        /// </summary>
        /// <returns>HypervisorAccountInformation.</returns>
        HypervisorAccountInformation GetHypervisorAccountInformation();

        /// <summary>
        /// Starts the get hypervisor account information.
        /// </summary>
        /// <returns>Task&lt;HypervisorAccountInformation&gt;.</returns>
        Task<HypervisorAccountInformation> StartGetHypervisorAccountInformation();


        /// <summary>
        /// Gets the hypervisor account information.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;HypervisorAccountInformation&gt;.</returns>
        CachedResponse<HypervisorAccountInformation> CachedGetHypervisorAccountInformation(string knownETag);

        /// <summary>
        /// Starts the get hypervisor account information.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;HypervisorAccountInformation&gt;&gt;.</returns>
        Task<CachedResponse<HypervisorAccountInformation>> StartCachedGetHypervisorAccountInformation(string knownETag);

        /// <summary>
        /// Gets the virtual appliance disks summary.
        /// </summary>
        /// <returns>VirtualApplianceDisksInformationSummary.</returns>
        VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary();

        /// <summary>
        /// Starts the get virtual appliance disks summary.
        /// </summary>
        /// <returns>Task&lt;VirtualApplianceDisksInformationSummary&gt;.</returns>
        Task<VirtualApplianceDisksInformationSummary> StartGetVirtualApplianceDisksSummary();


        /// <summary>
        /// Gets the virtual appliance disks summary with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;VirtualApplianceDisksInformationSummary&gt;.</returns>
        CachedResponse<VirtualApplianceDisksInformationSummary> CachedGetVirtualApplianceDisksSummary(string knownETag);

        /// <summary>
        /// Starts the get virtual appliance disks summary.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;VirtualApplianceDisksInformationSummary&gt;&gt;.</returns>
        Task<CachedResponse<VirtualApplianceDisksInformationSummary>> StartCachedGetVirtualApplianceDisksSummary(string knownETag);


        /// <summary>
        /// Gets the available storage locations.
        /// </summary>
        /// <returns>VirtualApplianceStorageLocationsCollection.</returns>
        VirtualApplianceStorageLocationsCollection GetAvailableStorageLocations();

        /// <summary>
        /// Starts the get available storage locations.
        /// </summary>
        /// <returns>Task&lt;VirtualApplianceStorageLocationsCollection&gt;.</returns>
        Task<VirtualApplianceStorageLocationsCollection> StartGetAvailableStorageLocations();

        /// <summary>
        /// Gets the available storage locations with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;VirtualApplianceStorageLocationsCollection&gt;.</returns>
        CachedResponse<VirtualApplianceStorageLocationsCollection> CachedGetAvailableStorageLocations(string knownETag);

        /// <summary>
        /// Starts the get available storage locations.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;VirtualApplianceStorageLocationsCollection&gt;&gt;.</returns>
        Task<CachedResponse<VirtualApplianceStorageLocationsCollection>> StartCachedGetAvailableStorageLocations(string knownETag);

        /// <summary>
        /// Adds the storage location.
        /// </summary>
        /// <param name="storageLocation">The storage location.</param>
        /// <returns>Guid.</returns>
        Guid AddStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        /// <summary>
        /// Starts the add storage location.
        /// </summary>
        /// <param name="storageLocation">The storage location.</param>
        /// <returns>Task&lt;Guid&gt;.</returns>
        Task<Guid> StartAddStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        /// <summary>
        /// Updates the storage location.
        /// </summary>
        /// <param name="storageLocation">The storage location.</param>
        void UpdateStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        /// <summary>
        /// Starts the update storage location.
        /// </summary>
        /// <param name="storageLocation">The storage location.</param>
        /// <returns>Task.</returns>
        Task StartUpdateStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        /// <summary>
        /// Deletes the storage location.
        /// </summary>
        /// <param name="storageLocationId">The storage location identifier.</param>
        void DeleteStorageLocation(string storageLocationId);

        /// <summary>
        /// Starts the delete storage location.
        /// </summary>
        /// <param name="storageLocationId">The storage location identifier.</param>
        /// <returns>Task.</returns>
        Task StartDeleteStorageLocation(string storageLocationId);


        /// <summary>
        /// Gets the total physical space available for storage location.
        /// </summary>
        /// <param name="storageLocationId">The storage location identifier.</param>
        /// <returns>The total physical space available.</returns>
        ulong GetTotalPhysicalSpaceAvailableForStorageLocation(string storageLocationId);
        
        /// <summary>
        /// Starts the get total physical space available for storage location.
        /// </summary>
        /// <param name="storageLocationId">The storage location identifier.</param>
        /// <returns>Task&lt;System.UInt64&gt;.</returns>
        Task<ulong> StartGetTotalPhysicalSpaceAvailableForStorageLocation(string storageLocationId);

        /// <summary>
        /// Gets the appliance volumes.
        /// </summary>
        /// <returns>A collection of appliance storage repository volumes.</returns>
        VirtualApplianceStorageVolumeCollection GetApplianceVolumes();

        /// <summary>
        /// Starts the get appliance volumes.
        /// </summary>
        /// <returns>Task&lt;VirtualApplianceStorageVolumeCollection&gt;.</returns>
        Task<VirtualApplianceStorageVolumeCollection> StartGetApplianceVolumes();

        /// <summary>
        /// Gets the appliance volumes with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;VirtualApplianceStorageVolumeCollection&gt;.</returns>
        CachedResponse<VirtualApplianceStorageVolumeCollection> CachedGetApplianceVolumes(string knownETag);

        /// <summary>
        /// Starts the get appliance volumes.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;VirtualApplianceStorageVolumeCollection&gt;&gt;.</returns>
        Task<CachedResponse<VirtualApplianceStorageVolumeCollection>> StartCachedGetApplianceVolumes(string knownETag);

        /// <summary>
        /// Gets the appliance volumes by repository.
        /// </summary>
        /// <param name="repositoryId">The repository identifier.</param>
        /// <returns>VirtualApplianceStorageVolumeCollection.</returns>
        VirtualApplianceStorageVolumeCollection GetApplianceVolumesByRepository(string repositoryId);

        /// <summary>
        /// Starts the get appliance volumes by repository.
        /// </summary>
        /// <param name="repositoryId">The repository identifier.</param>
        /// <returns>Task&lt;VirtualApplianceStorageVolumeCollection&gt;.</returns>
        Task<VirtualApplianceStorageVolumeCollection> StartGetApplianceVolumesByRepository(string repositoryId);

        /// <summary>
        /// Gets the appliance volumes by repository with caching.
        /// </summary>
        /// <param name="repositoryId">The repository identifier.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;VirtualApplianceStorageVolumeCollection&gt;.</returns>
        CachedResponse<VirtualApplianceStorageVolumeCollection> CachedGetApplianceVolumesByRepository(string repositoryId, string knownETag);

        /// <summary>
        /// Starts the get appliance volumes by repository.
        /// </summary>
        /// <param name="repositoryId">The repository identifier.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;VirtualApplianceStorageVolumeCollection&gt;&gt;.</returns>
        Task<CachedResponse<VirtualApplianceStorageVolumeCollection>> StartCachedGetApplianceVolumesByRepository(string repositoryId, string knownETag);


        /// <summary>
        /// Forces the appliance storage metadata update.
        /// </summary>
        void ForceApplianceStorageMetadataUpdate();

        /// <summary>
        /// Starts the force appliance storage metadata update.
        /// </summary>
        /// <returns>Task.</returns>
        Task StartForceApplianceStorageMetadataUpdate();


        /// <summary>
        /// Gets the datastores reachable by this appliance.
        /// </summary>
        /// <returns>EsxDatastoreSummaryCollection.</returns>
        EsxDatastoreSummaryCollection GetDatastoresReachableByThisAppliance();

        /// <summary>
        /// Starts the get datastores reachable by this appliance.
        /// </summary>
        /// <returns>Task&lt;EsxDatastoreSummaryCollection&gt;.</returns>
        Task<EsxDatastoreSummaryCollection> StartGetDatastoresReachableByThisAppliance();

        /// <summary>
        /// Gets the datastores reachable by this appliance with caching.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;EsxDatastoreSummaryCollection&gt;.</returns>
        CachedResponse<EsxDatastoreSummaryCollection> CachedGetDatastoresReachableByThisAppliance(string knownETag);

        /// <summary>
        /// Starts the get datastores reachable by this appliance.
        /// </summary>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;EsxDatastoreSummaryCollection&gt;&gt;.</returns>
        Task<CachedResponse<EsxDatastoreSummaryCollection>> StartCachedGetDatastoresReachableByThisAppliance(string knownETag);

    } //end interface
}
