/*
 * Exposes virtual appliance management as a WCF REST contract: hypervisor account setup, storage
 * location listing and editing, free physical space per location, disk and volume summaries, a
 * forced storage metadata refresh, and ESXi datastore discovery. The account and storage-location
 * operations share signatures with IHypervisorAccountInformationProvider, and the disk, volume,
 * metadata and datastore ones with IVirtualApplianceService. Each operation declares ServerError
 * as its fault.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using WCFClientBase;
using Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials;
using Replay.Common.Contracts.Appliance.Virtual.StorageLocations;
using Replay.Common.Contracts.Appliance.Virtual.StorageMetadata;
using Replay.ServiceHost.Contracts.Hosting;
using System.ComponentModel;
using Replay.Common.Contracts.Virtualization.ESXi;

namespace Replay.Core.Contracts.Appliance.Virtual
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("virtualAppliance/")]
    [Description("This interface allows to work with the virtual appliance.")]
    public interface IVirtualApplianceManagement
    {
        /// <summary>
        /// POST carries the account information in the body; GetHypervisorAccountInformation reads
        /// it back by GET.
        /// </summary>
        [WebInvoke(UriTemplate = "setupAccountInformation", Method = "POST")]
        [Description("Sets up hypervisor account information for the current virtual appliance.")]
        [FaultContract(typeof(ServerError))]
        void SetupAccountInformation(HypervisorAccountInformation accountInformation);

        [WebGet(UriTemplate = "hypervisoraccountinformation")]
        [Description("Retrieves current hypervisor account information")]
        [FaultContract(typeof(ServerError))]
        HypervisorAccountInformation GetHypervisorAccountInformation();

        [WebGet(UriTemplate = "getVirtualApplianceDisksSummary")]
        [Description("Gets descriptors for disks that are related to this Virtual Appliance")]
        [FaultContract(typeof(ServerError))]
        VirtualApplianceDisksInformationSummary GetVirtualApplianceDisksSummary();

        [WebGet(UriTemplate = "storagelocations")]
        [Description("Retrieves a list of available storage locations")]
        [FaultContract(typeof(ServerError))]
        VirtualApplianceStorageLocationsCollection GetAvailableStorageLocations();

        /// <summary>
        /// Returns the new location's Guid; update takes the whole location in the body, while
        /// delete takes only a string id.
        /// </summary>
        [WebInvoke(UriTemplate = "addstoragelocation", Method = "POST")]
        [Description("Adds a new storage location to existing hypervisor configuration")]
        [FaultContract(typeof(ServerError))]
        Guid AddStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        [WebInvoke(UriTemplate = "updatestoragelocation", Method = "POST")]
        [Description("Updates an existing storage location within existing hypervisor configuration")]
        [FaultContract(typeof(ServerError))]
        void UpdateStorageLocation(VirtualApplianceStorageLocationBase storageLocation);

        /// <summary>
        /// The id is not in the UriTemplate, so it is read from the POST body as a string.
        /// </summary>
        [WebInvoke(UriTemplate = "deletestoragelocation", Method = "POST")]
        [Description("Deletes an existing storage location by specified identifier")]
        [FaultContract(typeof(ServerError))]
        void DeleteStorageLocation(string storageLocationId);

        /// <summary>
        /// Uses POST with the storage location id in the body and returns an unsigned value;
        /// IVirtualApplianceService.GetFreeSpace takes a location object rather than an id.
        /// </summary>
        [WebInvoke(
            Method = "POST",
            UriTemplate = "provisioning/totalphysicalavailable")]
        [Description("Retrieves the amount of physical available space on the storage location")]
        [FaultContract(typeof(ServerError))]
        ulong GetTotalPhysicalSpaceAvailableForStorageLocation(string storageLocationId);

        [WebGet(UriTemplate = "appliancevolumes")]
        [Description("Retrieves the Appliance volumes information")]
        [FaultContract(typeof(ServerError))]
        VirtualApplianceStorageVolumeCollection GetApplianceVolumes();

        /// <summary>
        /// repositoryId binds from the path segment, which is why it is a string;
        /// GetApplianceVolumes returns volumes without that filter.
        /// </summary>
        [WebGet(UriTemplate = "appliancevolumes/{repositoryId}")]
        [Description("Retrieves the Appliance volumes information that belong to a particular repository")]
        [FaultContract(typeof(ServerError))]
        VirtualApplianceStorageVolumeCollection GetApplianceVolumesByRepository(string repositoryId);

        [WebGet(UriTemplate = "provisioning/forceApplianceStorageMetadataUpdate")]
        [Description("Forces an update of the appliance storage metadata")]
        [FaultContract(typeof(ServerError))]
        void ForceApplianceStorageMetadataUpdate();

        /// <summary>
        /// Per its description this call throws when the appliance is not running on an ESXi host,
        /// so callers on other hypervisors should expect a fault.
        /// </summary>
        [WebGet(UriTemplate = "reachabledatastores")]
        [Description("Retrieves the datastores which are reachable from current ESXi Appliance instance. Will throw if not running on ESXi host")]
        [FaultContract(typeof(ServerError))]
        EsxDatastoreSummaryCollection GetDatastoresReachableByThisAppliance();
    }
}
