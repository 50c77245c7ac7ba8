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
    /// interface on top of the transfer service. This actually covers hyperv
    /// direct-to-target transfers implementation
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("hypervTransferDirectToTarget/")]
    [Description("WCF contract interface implemented by a class which implements the management interface " +
        "on top of the transfer service. This actually covers hyperv direct-to-target transfers implementation")]
    public interface IHyperVTransferManagementDirectToTarget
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
        [WebInvoke(Method = "POST", UriTemplate = "session/retention")]
        [Description("Keep the session alive")]
        [FaultContract(typeof(ServerError))]
        void KeepSessionAlive();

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
        /// Gets the driver metadata for a volume.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="volumeFiles">The volume files.</param>
        /// <returns>The driver metadata</returns>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}")]
        [Description("Gets the driver metadata for a protected volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles);

        /// <summary>
        /// Gets the volume's changed blocks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="responseStream">The response stream.</param>
        /// <param name="volumeFiles">The volume files.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed")]
        [Description("Gets a binary representation of the list of changed blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeChangedBlocks(string snapshotSetId, string volumeName, VolumeFilesCollection volumeFiles,
            [ResponseStream] Stream responseStream);

        /// <summary>
        /// Gets the volume's allocated blocks.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="volumeName">The volume name.</param>
        /// <param name="responseStream">The response stream.</param>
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
        /// Connects to O3E device. Volume and disks of the cloned machine need to be protected in Agent.
        /// </summary>
        /// <param name="snapshotSetId">The snapshot set id.</param>
        /// <param name="connectionInfo">O3E connection info.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/o3e")]
        [Description("Conects to O3E device")]
        [FaultContract(typeof(ServerError))]
        void ConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo);

        /// <summary>
        /// Starts data transfer from specified volume to O3E repository.
        /// </summary>
        /// <param name="snapshotSetId">The id of snapshot set.</param>
        /// <param name="volumeName">Physical name of volume.</param>
        /// <param name="transferInfo">Data object containing transfer parameters.</param>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}")]
        [Description("Starts data transfer from specified volume to O3E repository")]
        [FaultContract(typeof(ServerError))]
        void StartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo);

        /// <summary>
        /// Gets information about progress of currently running data transfer, that was initiated by StartDataTransfer call.
        /// </summary>
        /// <param name="snapshotSetId">The id of snapshot set.</param>
        /// <returns>Data object containing data about progress either of Base Backup, or of EIS, or of both.</returns>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/o3e/progress")]
        [Description("Gets information about progress of currently running data transfer, that was initiated by StartDataTransfer call")]
        [FaultContract(typeof(ServerError))]
        TransferProgressInfo GetDataTransferProgress(string snapshotSetId);

        /// <summary>
        /// Cancels transferring data from specified volume.
        /// </summary>
        /// <param name="snapshotSetId">The id of snapshot set.</param>
        /// <param name="volumeName">Physical name of volume, which transferring is to be cancelled.</param>
        [WebInvoke(Method = "DELETE", UriTemplate = "snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}")]
        [Description("Cancels transferring data from specified volume")]
        [FaultContract(typeof(ServerError))]
        void CancelDataTransfer(string snapshotSetId, string volumeName);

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
    }
}
