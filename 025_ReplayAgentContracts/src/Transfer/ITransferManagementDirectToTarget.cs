/*
 * Declares the WCF REST contract registered under transferdirecttotarget/ that pairs snapshot
 * management with sending volume data to an O3E device. The O3E routes sit under
 * snapshots/{snapshotSetId}/o3e. The per-volume start, cancel and bitmap calls add the volume
 * name, while progress is polled for the whole set. Start and cancel share one template and are
 * told apart by POST versus DELETE.
 */
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.Transfer;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Agent.Contracts.Transfer
{
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("transferdirecttotarget/")]
    [Description(
        "WCF contract interface implemented by a class which implements the management interface on top of the transfer service. This actually covers direct-to-target transfers implementation")]
    public interface ITransferManagementDirectToTarget
    {
        /// <summary>
        /// Has no path variable, and the whole TakeSnapshotRequest is the POST body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots")]
        [Description("Takes a snapshot of one or more volumes on the agent")]
        [FaultContract(typeof(ServerError))]
        TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request);

        /// <summary>
        /// Carries a DeleteSnapshotRequest body, and the {snapshotSetId} segment keeps it apart
        /// from TakeSnapshot.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}")]
        [Description("Deletes the snapshot")]
        [FaultContract(typeof(ServerError))]
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

        [WebInvoke(Method = "POST", UriTemplate = "session/retention")]
        [Description("Keep the session alive")]
        [FaultContract(typeof(ServerError))]
        void KeepSessionAlive();

        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/disks")]
        [Description("Gets information about the volume's physical layout on physical disk(s)")]
        [FaultContract(typeof(ServerError))]
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName);

        /// <summary>
        /// GET on the driver route that SetDriverMetadata posts to.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Gets the driver metadata for a volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName);

        /// <summary>
        /// Returns void because the bitmap is written into responseStream, while
        /// ITransferSessionBase returns it as an IBitmap.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed")]
        [Description("Gets a binary representation of the list of changed blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeChangedBlocks(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated")]
        [Description("Gets a binary representation of the list of allocated blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        /// <summary>
        /// The POST verb alone separates this from GetDriverMetadata, and the body is the
        /// DriverMetadata.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Sets the driver metadata for a volume in the snapshot.  Only sets the metadata values which are not set to their default values")]
        [FaultContract(typeof(ServerError))]
        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// One VolumeEnablement body picks the direction, while the session offers EnableVolume and
        /// DisableVolume instead.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume")]
        [FaultContract(typeof(ServerError))]
        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Rooted at volumes/, so no snapshot set is needed.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume. This method works globally since no snapshot ids are needed for it")]
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// DELETE on the volume's logs segment, while the cancel route below is this contract's
        /// other DELETE.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/logs")]
        [Description("Deletes the Replay change logs for the volume")]
        [FaultContract(typeof(ServerError))]
        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Needs no snapshot set, and the body and reply share one collection type.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "incompatibleProducts")]
        [Description("Finds and returns the installed incompatible products")]
        [FaultContract(typeof(ServerError))]
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);

        /// <summary>
        /// connectionInfo, which is absent from the template, is the POST body, and the
        /// session-side ConnectToO3EDevice takes only that parameter.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/o3e")]
        [Description("Conects to O3E device")]
        [FaultContract(typeof(ServerError))]
        void ConnectToO3EDevice(string snapshotSetId, O3EConnectionParameters connectionInfo);

        /// <summary>
        /// POST starts the transfer, while a DELETE on this same template reaches
        /// CancelDataTransfer, so the verb decides which one runs.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}")]
        [Description("Starts data transfer from specified volume to O3E repository")]
        [FaultContract(typeof(ServerError))]
        void StartDataTransfer(string snapshotSetId, string volumeName, O3EVolumeTransferParameters transferInfo);

        /// <summary>
        /// Takes no volume name, and the session method likewise takes no arguments.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/o3e/progress")]
        [Description("Gets information about progress of currently running data transfer, that was initiated by StartDataTransfer call")]
        [FaultContract(typeof(ServerError))]
        TransferProgressInfo GetDataTransferProgress(string snapshotSetId);

        /// <summary>
        /// Has the same shape as the session's Cancel(VolumeName) overload, not the parameterless
        /// Cancel of ITransferSessionBase.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "snapshots/{snapshotSetId}/o3e/transfervolume/{volumeName}")]
        [Description("Cancels transferring data from specified volume")]
        [FaultContract(typeof(ServerError))]
        void CancelDataTransfer(string snapshotSetId, string volumeName);

        /// <summary>
        /// The bitmap is written into responseStream, while the session returns it as an IBitmap.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/o3e/bitmap/{volumeName}")]
        [Description("Gets a bitmap of transferred blocks")]
        [FaultContract(typeof(ServerError))]
        void GetWrittenIndividualSnapshotBitmap(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        /// <summary>
        /// The route and method name are singular, but the result is a ShadowCopyFilesCollection
        /// and the session method is GetShadowCopyFiles.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile")]
        [Description("Gets information about shadow copy files that were created while taking vss snapshot")]
        [FaultContract(typeof(ServerError))]
        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);

    }
}
