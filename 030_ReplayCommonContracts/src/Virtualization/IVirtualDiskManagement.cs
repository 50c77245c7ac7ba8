/*
 * A WCF service contract tagged with the vhd/ management prefix for handling virtual disks over
 * HTTP through WebGet and WebInvoke routes. Clients first create or open a disk to get a Guid,
 * then pass that Guid as the string id segment of later routes for reads, writes, snapshots,
 * batches and queries, and Close takes the same id. Creation runs either synchronously or as a
 * task whose id is later exchanged for the disk id. Every operation declares ServerError as its
 * fault contract, and every numeric or boolean argument travels as a string inside the URI.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Common.Contracts.Virtualization
{
    [ServiceContract(Namespace = "http://ralridor.example/management/api/2010/05")]
    [ManagementService("vhd/")]
    [Description("This interface allows working with a virtual disk via a network. Through this interface, operations like creating, opening, closing, reading from, and writing to a virtual disk are possible.")]
    public interface IVirtualDiskManagement
    {
        #region Create/Open/Close VHD

        /// <summary>
        /// All five arguments arrive as strings from the query string. bytesCapacity and
        /// bytesPerSector are byte counts, and containsBootSystemVolume and preallocate carry
        /// flags.
        /// </summary>
        [Description("Creates VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "createVhd?path={path}&bytesCapacity={bytesCapacity}&bytesPerSector={bytesPerSector}&containsBootSystemVolume={containsBootSystemVolume}&preallocate={preallocate}")]
        Guid Create(
            string path,
            string bytesCapacity,
            string bytesPerSector,
            string containsBootSystemVolume,
            string preallocate);

        /// <summary>
        /// Uses the same query parameters as Create but returns a task id. Pass that id to
        /// GetVirtualDiskFromTask until it returns a non-empty Guid.
        /// </summary>
        [Description("Starts a task which creates a VHD. Returns the task identifier, not the disk identifier. Use GetVirtualDiskFromTask() method to get the actual created disk")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "startCreateVhd?path={path}&bytesCapacity={bytesCapacity}&bytesPerSector={bytesPerSector}&containsBootSystemVolume={containsBootSystemVolume}&preallocate={preallocate}")]
        Guid StartCreateVirtualDiskTask(
            string path,
            string bytesCapacity,
            string bytesPerSector,
            string containsBootSystemVolume,
            string preallocate);

        /// <summary>
        /// taskId is the Guid from StartCreateVirtualDiskTask in string form, taken from the URL
        /// path.
        /// </summary>
        [Description("Retrieves a disk identifier based on the identifier of the task that created the disk. If disk is not yet created, returns empty identifier")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "getDiskFromTask/{taskId}")]
        Guid GetVirtualDiskFromTask(
            string taskId);

        /// <summary>
        /// The path goes in the query string of a PUT; the returned Guid becomes the id segment of
        /// every {id} route below.
        /// </summary>
        [Description("Opens VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "PUT",
            UriTemplate = "openVhd?path={path}")]
        Guid Open(
            string path);

        /// <summary>
        /// Takes the id returned by Create, Open or GetVirtualDiskFromTask.
        /// </summary>
        [Description("Closes VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/close")]
        void Close(
            string id);

        #endregion

        #region VHD Supplementary Methods

        [Description("Verifies VHD has snapshot.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/hasSnapshot")]
        bool HasSnapshot(
            string id);

        /// <summary>
        /// Read and Write address data by sector offset and length, so a byte position is a sector
        /// number times this value; for example, sector offset 8 with 512-byte sectors starts at
        /// byte 4096.
        /// </summary>
        [Description("Gets sector size of the VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/sectorSize")]
        ulong SectorSize(
            string id);

        [Description("Gets VHD capacity.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/totalSectorCapacity")]
        ulong TotalSectorCapacity(
            string id);

        [Description("Gets VHD base file name.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/baseFileName")]
        string BaseFileName(
            string id);

        [Description("Gets VHD snapshot file name.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/snapshotFileName")]
        string SnapshotFileName(
            string id);

        [Description("Takes VHD snapshot.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/takeSnapshot")]
        void TakeSnapshot(
            string id);

        /// <summary>
        /// target is a path segment choosing what to delete; per the description, that is either
        /// the snapshot or the base file named by the two getters above.
        /// </summary>
        [Description("Deletes VHD snapshot or base file.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "{id}/delete/{target}")]
        void Delete(
            string id,
            string target);

        /// <summary>
        /// Unlike the {id} routes, the disk is not named in the URL; the CustomMetadataDescriptor
        /// is the POST body.
        /// </summary>
        [Description("Reads a user-defined custom metadata string.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "readCustomMetadata")]
        string ReadCustomMetadata(
            CustomMetadataDescriptor customMetadataDescriptor);

        /// <summary>
        /// The value goes in the query string while the descriptor forms the POST body.
        /// </summary>
        [Description("Writes a user-defined custom metadata string.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "writeCustomMetadata?value={value}")]
        void WriteCustomMetadata(
            string value,
            CustomMetadataDescriptor customMetadataDescriptor);

        /// <summary>
        /// The sector range on target selects the data, which is returned through the Stream
        /// parameter marked ResponseStream rather than through a return value.
        /// </summary>
        [Description("Reads raw data from VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "{id}/read/{target}/{sectorOffset}/{sectorLength}")]
        void Read(
            string id,
            string target,
            string sectorOffset,
            string sectorLength,
            [ResponseStream] Stream stream);

        /// <summary>
        /// Mirrors Read: the data for sectorLength sectors starting at sectorOffset on target is
        /// taken from the request body stream.
        /// </summary>
        [Description("Writes raw data to VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "{id}/write/{target}/{sectorOffset}/{sectorLength}")]
        void Write(
            string id,
            string target,
            string sectorOffset,
            string sectorLength,
            [RequestStream] Stream stream);

        /// <summary>
        /// Unlike Write, the URL carries no sector range; only the id and target are in the path,
        /// and the body stream carries the blocks.
        /// </summary>
        [Description("Writes blocks of raw data to VHD.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "{id}/write/{target}")]
        void WriteStream(
            string id,
            string target,
            [RequestStream] Stream stream);

        /// <summary>
        /// BeginBatch takes a target, whereas EndBatch takes only the id, so the two calls are
        /// paired on the same disk id.
        /// </summary>
        [Description("Begins batch.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "{id}/beginBatch/{target}")]
        void BeginBatch(
            string id,
            string target);

        [Description("Ends batch.")]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(
            Method = "POST",
            UriTemplate = "{id}/endBatch")]
        void EndBatch(
            string id);

        /// <summary>
        /// sectorOffset is passed as a query parameter, and the cylinder-head-sector result comes
        /// back as one string.
        /// </summary>
        [Description("Translates sector offset to chs tuple.")]
        [FaultContract(typeof(ServerError))]
        [WebGet(
            UriTemplate = "{id}/translateSectorOffsetToChsTuple?sectorOffset={sectorOffset}")]
        string TranslateSectorOffsetToChsTuple(
            string id,
            string sectorOffset);

        #endregion
    }
}
