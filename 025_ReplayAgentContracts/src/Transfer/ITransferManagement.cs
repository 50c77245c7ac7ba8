/*
 * Declares the WCF REST contract registered under transfer/ for taking, inspecting and deleting
 * snapshots of the agent's volumes. Routes under snapshots/{snapshotSetId} address one snapshot
 * set, and those that add /volumes/{volumeName} address one volume in it. Most per-volume routes
 * have a same-named ITransferSessionBase method that takes a VolumeName. Bulk data is written into
 * a ResponseStream argument. TransferRecordsHash reads offsets from a RequestStream while writing
 * checksums to a ResponseStream, the same pair of streams that
 * IBlockChecksumReader.GetRecordsChecksum takes.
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
    [ManagementService("transfer/")]
    [Description(
        "This interface allows working with the Transfer service. Through this interface snapshots of protected machines can be taken or deleted. Information about a snapshot can also be retrieved.")]
    public interface ITransferManagement
    {
        /// <summary>
        /// Has no path variable, and the TakeSnapshotRequest is the whole POST body.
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
        /// Shares its Description with GetVolumePhysicalDisks but returns void and writes into
        /// responseStream, and its session counterpart also takes a Stream.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/disksStream")]
        [Description("Gets information about the volume's physical layout on physical disk(s)")]
        [FaultContract(typeof(ServerError))]
        void StreamVolumePhysicalDisks(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        /// <summary>
        /// The route and method name are singular, but the result is a ShadowCopyFilesCollection
        /// and the session method is GetShadowCopyFiles.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/shadowCopyFile")]
        [Description("Gets information about shadow copy files that were created while taking vss snapshot")]
        [FaultContract(typeof(ServerError))]
        ShadowCopyFilesCollection GetShadowCopyFile(string snapshotSetId, string volumeName);

        /// <summary>
        /// GET on the driver route, to which SetDriverMetadata posts with the same template.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Gets the driver metadata for a volume in the snapshot")]
        [FaultContract(typeof(ServerError))]
        DriverMetadata GetDriverMetadata(string snapshotSetId, string volumeName);

        /// <summary>
        /// Returns void because the bitmap is written into responseStream, while the session
        /// returns it as an IBitmap.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/changed")]
        [Description("Gets a binary representation of the list of changed blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeChangedBlocks(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        /// <summary>
        /// Same streaming shape as the changed-blocks route, told apart by the blocks/allocated
        /// segment.
        /// </summary>
        [WebGet(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/allocated")]
        [Description("Gets a binary representation of the list of allocated blocks on the volume")]
        [FaultContract(typeof(ServerError))]
        void GetVolumeAllocatedBlocks(string snapshotSetId, string volumeName, [ResponseStream] Stream responseStream);

        // This method sends a stream of offsets and gets back a stream of record checksums
        [WebInvoke(UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/blocks/checksum", Method = "POST")]
        [Description("Sends a stream of record offsets for the image being transfered, and receives back a stream of the record hashes.")]
        [FaultContract(typeof(ServerError))]
        void TransferRecordsHash(string snapshotSetId, string volumeName, [RequestStream] Stream recordsOffsets, [ResponseStream] Stream recordsChecksums);

        /// <summary>
        /// Only the POST verb distinguishes this from GetDriverMetadata, and driverMetadata is read
        /// from the body.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/driver")]
        [Description("Sets the driver metadata for a volume in the snapshot.  Only sets the metadata values which are not set to their default values")]
        [FaultContract(typeof(ServerError))]
        void SetDriverMetadata(string snapshotSetId, string volumeName, DriverMetadata driverMetadata);

        /// <summary>
        /// One VolumeEnablement body chooses the direction, while the session splits it into
        /// EnableVolume and DisableVolume.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume")]
        [FaultContract(typeof(ServerError))]
        void SetVolumeEnablement(string snapshotSetId, string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// Rooted at volumes/ rather than snapshots/, so it needs no snapshot set.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "volumes/{volumeName}/enablement")]
        [Description("Enables or disables a volume. This method works globally since no snapshot ids are needed for it")]
        void SetGlobalVolumeEnablement(string volumeName, VolumeEnablement enablement);

        /// <summary>
        /// The only DELETE here, with the same name as the session's DeleteChangeLogsAndMarkClean
        /// for one volume.
        /// </summary>
        [WebInvoke(Method = "DELETE", UriTemplate = "snapshots/{snapshotSetId}/volumes/{volumeName}/logs")]
        [Description("Deletes the Replay change logs for the volume")]
        [FaultContract(typeof(ServerError))]
        void DeleteChangeLogsAndMarkClean(string snapshotSetId, string volumeName);

        /// <summary>
        /// Needs no snapshot set, and the posted list and the reply share one collection type.
        /// </summary>
        [WebInvoke(Method = "POST", UriTemplate = "incompatibleProducts")]
        [Description("Finds and returns the installed incompatible products")]
        [FaultContract(typeof(ServerError))]
        IncompatibleProductCollection FindIncompatibleProducts(IncompatibleProductCollection knownIncompatibleProducts);

    }
}
