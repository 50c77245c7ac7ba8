namespace Replay.Agent.Contracts.HyperV.Transfer
{
    using System.ComponentModel;
    using System.IO;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.Agent.Contracts.HyperV.Protection;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Transfer;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Contracts.Virtualization.HyperV;
    using Replay.ServiceHost.Contracts.Hosting;
    using WCFClientBase;

    /// <summary>
    /// WCF contract interface implemented by a class which implements the management
    /// interface on top of the transfer service.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("hypervMachineTransfer/")]
    [Description("WCF contract interface implemented by a class which implements the management interface on top of the transfer service.")]
    public interface IHyperVTransferManagement
    {
        /// <summary>
        /// Takes a snapshot of one or more volumes on the agent.
        /// </summary>
        /// <param name="request">The request to take the snapshot.</param>
        /// <returns>The response containing the information about the snapshot which was taken.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "snapshotsHyperv")]
        [Description("Takes a snapshot of one or more volumes on the agent")]
        [FaultContract(typeof(ServerError))]
        TakeSnapshotHyperVResponse TakeSnapshot(TakeSnapshotHyperVRequest request);

        /// <summary>
        /// Deletes the snapshot.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="request">The request to delete the snapshot.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}")]
        [Description("Deletes the snapshot")]
        [FaultContract(typeof(ServerError))]
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

        /// <summary>
        /// Keeps the session alive.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        [WebInvoke(Method = "POST", UriTemplate = "session/retention/{snapshotSetId}")]
        [Description("Keep the session alive")]
        [FaultContract(typeof(ServerError))]
        void KeepSessionAlive(string snapshotSetId);

        /// <summary>
        /// Gets information about the volume's physical layout on physical disk(s).
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <returns>A collection of physical disks the volume is located on.</returns>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/disks")]
        [Description("Gets information about the volume's physical layout on physical disk(s)")]
        [FaultContract(typeof(ServerError))]
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets information about shadow copy files that were created while taking vss snapshot.
        /// </summary>
        /// <param name="snapshotSetId">The id of snapshot set.</param>
        /// <param name="volumeName">The name of volume.</param>
        /// <returns>Shadow copy files collection.</returns>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile")]
        [Description("Gets information about shadow copy files that were created while taking vss snapshot")]
        [FaultContract(typeof(ServerError))]
        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);

        /// <summary>
        /// Gets the driver metadata for a volume.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="volumeFiles">The volume files.</param>
        /// <returns>The driver metadata</returns>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driverMetadata")]
        [Description("Gets the driver metadata for a protected volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Gets the volume's changed blocks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="responseStream">Response stream.</param>
        /// <param name="volumeFiles">The volume files.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed")]
        [Description("Gets a binary representation of the list of changed blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeChangedBlocks(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles, [ResponseStream] Stream responseStream);

        /// <summary>
        /// Gets the volume's allocated blocks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="responseStream">Response stream.</param>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated")]
        [Description("Gets a binary representation of the list of allocated blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        /// <summary>
        /// Sets the driver metadata for a volume in the snapshot.  Only sets the metadata values which are not set to
        /// their default values.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The name of the volume in the snapshot.</param>
        /// <param name="driverMetadata">The metdata to set.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Sets the driver metadata for a volume in the snapshot.  Only sets the metadata values which are not set to their default values")]
        [FaultContract(typeof(ServerError))]
        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// Enables or disables a volume.
        /// </summary>
        /// <param name="snapshotSetId">The id of Recovery Agent managed snapshot that snapshot configuration request applies to.</param>
        /// <param name="volumeName">Name of volume to be (dis)enabled.</param>
        /// <param name="enablement">Volume (dis)enablement options. Must contain volume enabled properties opposite to the previous ones.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume")]
        [FaultContract(typeof(ServerError))]
        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Enables or disables a volume. This method works globally since no snapshot ids are needed for it.
        /// </summary>
        /// <param name="volumeName">Volume name.</param>
        /// <param name="enablement">Volume enablement options.</param>
        [WebInvoke(Method = "POST", UriTemplate = "volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume. This method works globally since no snapshot ids are needed for it")]
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Deletes the Replay change logs for the volume.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/logs")]
        [Description("Deletes the Replay change logs for the volume")]
        [FaultContract(typeof(ServerError))]
        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Finds and returns the installed incompatible products.
        /// </summary>
        /// <param name="knownIncompatibleProducts">List of known incompatible products.</param>
        /// <returns>List of known incompatible products.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "incompatibleProducts")]
        [Description("Finds and returns the installed incompatible products")]
        [FaultContract(typeof(ServerError))]
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);

        /// <summary>
        /// Update Protected Volume Files and return new protected volumes collection.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="request">Update Protected Volume Files request options.</param>
        /// <returns>Returns ProtectedVolumesResult container object, contains map
        /// of protected volumes and possible changes for changed protected volumes files map.</returns>
        [WebInvoke(Method = "POST", UriTemplate = "updateProtectedVolumeFiles/{snapshotSetId}/")]
        [Description("Update Protected Volume Files and return new protected volumes collection")]
        [FaultContract(typeof(ServerError))]
        ProtectedVolumesCollection UpdateProtectedVolumeFiles(string snapshotSetId, VolumesProtectionRequest request);

        /// <summary>
        /// Clears changed blocks records.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        [WebInvoke(Method = "POST", UriTemplate = "clearBitmaps/{snapshotSetId}/")]
        [Description("Update Protected Volume Files and return new protected volumes collection")]
        [FaultContract(typeof(ServerError))]
        void ClearBitmaps(string snapshotSetId);

        /// <summary>
        /// Gets the cluster driver metadata for a volume.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="request">Request of type <see cref="HyperVClusterMetadataRequest"></see>.</param>
        /// <returns>The driver metadata</returns>
        [WebInvoke(Method = "POST", UriTemplate = "clusterDriverMetadata/{snapshotSetId}/")]
        [Description("Gets the cluster driver metadata for a protected volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetClusterDriverMetadata(string snapshotSetId, HyperVClusterMetadataRequest request);

        /// <summary>
        /// Gets the shared folder driver metadata for a volume.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="request">Request of type <see cref="HyperVSharedFolderMetadataRequest"></see>.</param>
        /// <returns>The driver metadata</returns>
        [WebInvoke(Method = "POST", UriTemplate = "smbDriverMetadata/{snapshotSetId}/")]
        [Description("Gets the shared folder driver metadata for a protected volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetSharedFolderDriverMetadata(string snapshotSetId, HyperVSharedFolderMetadataRequest request);

        /// <summary>
        /// Checks VSS related errors occured during transfer.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <returns>True if there were VSS related errors occured during transfer.</returns>
        [WebGet(UriTemplate = "isAnyVssErrorDuringTransfer/{snapshotSetId}/")]
        [Description("Checks VSS related errors occured during transfer.")]
        [FaultContract(typeof(ServerError))]
        bool IsAnyVssErrorDuringTransfer(string snapshotSetId);

        /// <summary>
        /// Deletes shadow copy created during transfer.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="isBackupSucceeded">True if base/incremental backup was succeeded, False otherwise.</param>
        [WebInvoke(Method = "POST", UriTemplate = "deleteShadowCopy/{snapshotSetId}/{isBackupSucceeded}/")]
        [Description("Deletes shadow copy created during transfer")]
        [FaultContract(typeof(ServerError))]
        void DeleteShadowCopy(string snapshotSetId, string isBackupSucceeded);

        /// <summary>
        /// Get original and differencing disks paths.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeGuidName">Volume GuidName.</param>
        /// <returns>String Collection.</returns>
        [WebGet(UriTemplate = "getVirtualDiskPaths/{snapshotSetId}/{volumeGuidName}")]
        [Description("Get original and differencing disks paths")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetVirtualDiskPaths(string snapshotSetId, string volumeGuidName);

        /// <summary>
        /// Cancels the VSS snapshot creation.
        /// </summary>
        /// <param name="virtualMachineId">The virtual machine id.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/cancel/{virtualMachineId}")]
        [Description("Cancels the VSS snapshot creation")]
        [FaultContract(typeof(ServerError))]
        void CancelSnapshot(string virtualMachineId);

        /// <summary>
        /// Gets virtual machine configuration files location.
        /// </summary>
        /// <param name="snapshotSetId">The Id of snapshot set.</param>
        /// <returns>Virtual machine configuration files location.</returns>
        [WebInvoke(UriTemplate = "/configurationFileLocations/{snapshotSetId}", Method = "GET")]
        [Description("Gets virtual machine configuration files location")]
        [FaultContract(typeof(ServerError))]
        VirtualMachineConfigurationFileCollection GetVirtualMachineConfigurationFiles(string snapshotSetId);

        /// <summary>
        /// Gets excluded files extents for each volume.
        /// </summary>
        /// <param name="snapshotSetId">The Id of snapshot set.</param>
        /// <returns>Excluded files on each volume.</returns>
        [WebInvoke(UriTemplate = "/excludedFiles/{snapshotSetId}", Method = "GET")]
        [Description("Gets excluded files extents for each volume")]
        [FaultContract(typeof(ServerError))]
        ExcludedFilesCollection GetExcludedFiles(string snapshotSetId);
    }
}
