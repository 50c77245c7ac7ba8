/*
 * Declares a WCF REST contract, registered under transferdirecttocloud/, that joins snapshot
 * management with uploading volume data to cloud storage. Most routes sit under
 * snapshots/{snapshotSetId}, and only TakeSnapshot, KeepSessionAlive, SetGlobalVolumeEnablement
 * and FindIncompatibleProducts name no snapshot set. ConnectToCloud, StartDataTransfer and
 * GetDataTransferProgress all take the same snapshotSetId. Block lists are written into a
 * ResponseStream argument instead of being returned.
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
    [ManagementService("transferdirecttocloud/")]
    [Description(
        "WCF contract interface implemented by a class which implements the management interface on top of the transfer service. This actually covers direct-to-cloud transfers implementation")]
    public interface ICloudTransferManagement
    {
        /// <summary>
        /// {snapshotSetId} binds to the string parameter of that name, and connectionInfo, which is
        /// absent from the template, is read from the POST body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/cloud")]
        [Description("Conects to cloud")]
        [FaultContract(typeof(ServerError))]
        void ConnectToCloud(string snapshotSetId, CloudConnectionParameters connectionInfo);

        /// <summary>
        /// Both path variables arrive as strings, and transferInfo is read from the body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/cloud/transfervolume/{volumeName}")]
        [Description("Starts data transfer from specified volume to cloud storage")]
        [FaultContract(typeof(ServerError))]
        void StartDataTransfer(string snapshotSetId, string volumeName, CloudVolumeTransferParameters transferInfo);

        /// <summary>
        /// Takes no volume name, so progress is looked up by snapshot set alone.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/cloud/progress")]
        [Description("Gets information about progress of currently running data transfer, that was initiated by StartDataTransfer call")]
        [FaultContract(typeof(ServerError))]
        TransferProgressInfo GetDataTransferProgress(string snapshotSetId);

        /// <summary>
        /// Has no path variable, so the whole request is the POST body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots")]
        [Description("Takes a snapshot of one or more volumes on the agent")]
        [FaultContract(typeof(ServerError))]
        TakeSnapshotResponse TakeSnapshot(TakeSnapshotRequest request);

        /// <summary>
        /// POST with a DeleteSnapshotRequest body; the {snapshotSetId} segment sets it apart from
        /// TakeSnapshot's route.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}")]
        [Description("Deletes the snapshot")]
        [FaultContract(typeof(ServerError))]
        void DeleteSnapshot(string snapshotSetId, DeleteSnapshotRequest request);

        /// <summary>
        /// Takes no snapshot id and no body, matching the parameterless
        /// ITransferService.KeepSessionAlive.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "session/retention")]
        [Description("Keep the session alive")]
        [FaultContract(typeof(ServerError))]
        void KeepSessionAlive();

        /// <summary>
        /// The collection is serialized whole as the reply, while ITransferManagement adds a
        /// disksStream route that writes this kind of data into a stream.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/disks")]
        [Description("Gets information about the volume's physical layout on physical disk(s)")]
        [FaultContract(typeof(ServerError))]
        VolumePhysicalDisksCollection GetVolumePhysicalDisks(string snapshotSetId, string volumeName);

        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile")]
        [Description("Gets information about shadow copy files that were created while taking vss snapshot")]
        [FaultContract(typeof(ServerError))]
        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);

        /// <summary>
        /// Shares its route with SetDriverMetadata, and the GET verb alone selects reading.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Gets the driver metadata for a volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName);

        /// <summary>
        /// Returns void, whereas ITransferSessionBase returns changed blocks as an IBitmap.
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
        /// The POST verb is what separates this from GetDriverMetadata on the same route, and
        /// driverMetadata is the body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Sets the driver metadata for a volume in the snapshot.  Only sets the metadata values which are not set to their default values")]
        [FaultContract(typeof(ServerError))]
        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// One VolumeEnablement body covers both directions, while ITransferSessionBase splits them
        /// into EnableVolume and DisableVolume.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume")]
        [FaultContract(typeof(ServerError))]
        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Rooted at volumes/ instead of snapshots/, so it can be called with no snapshot set.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume. This method works globally since no snapshot ids are needed for it")]
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// The only DELETE in this contract, aimed at one volume's logs within a snapshot set.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/logs")]
        [Description("Deletes the Replay change logs for the volume")]
        [FaultContract(typeof(ServerError))]
        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Needs no snapshot set, and the reply uses the same collection type as the posted list.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "incompatibleProducts")]
        [Description("Finds and returns the installed incompatible products")]
        [FaultContract(typeof(ServerError))]
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);
    }
}
