/*
 * Declares remote operations on virtual disk files: create or open a disk to get a Guid, query its
 * geometry and file names, take and delete snapshots, handle custom metadata, read and write
 * sectors, batch writes, and translate sector offsets to CHS. The Guid results come back typed,
 * but every id parameter is a string, as are capacities, flags, offsets and lengths, so callers
 * convert them to text. Each operation except ResetConnection has a Start-prefixed Task twin.
 * Seven queries also have Cached forms taking a knownETag.
 */
using System;
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.Virtualization;

namespace Replay.Agent.Client
{
    public interface IVirtualDiskManagementAgentClient
    {
        void ResetConnection();

        System.Guid Create(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate);
        System.Threading.Tasks.Task<System.Guid> StartCreate(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate);

        /// <summary>
        /// This is the blocking form despite its Start prefix and takes the same five string
        /// arguments as Create; StartStartCreateVirtualDiskTask is its Task-returning twin.
        /// </summary>
        System.Guid StartCreateVirtualDiskTask(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate);
        System.Threading.Tasks.Task<System.Guid> StartStartCreateVirtualDiskTask(string path, string bytesCapacity, string bytesPerSector, string containsBootSystemVolume, string preallocate);

        System.Guid GetVirtualDiskFromTask(string taskId);
        System.Threading.Tasks.Task<System.Guid> StartGetVirtualDiskFromTask(string taskId);
        CachedResponse<System.Guid> CachedGetVirtualDiskFromTask(string taskId, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<System.Guid>> StartCachedGetVirtualDiskFromTask(string taskId, string knownETag);

        System.Guid Open(string path);
        System.Threading.Tasks.Task<System.Guid> StartOpen(string path);

        void Close(string id);
        System.Threading.Tasks.Task StartClose(string id);

        bool HasSnapshot(string id);
        System.Threading.Tasks.Task<bool> StartHasSnapshot(string id);
        CachedResponse<bool> CachedHasSnapshot(string id, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedHasSnapshot(string id, string knownETag);

        /// <summary>
        /// Returns a typed ulong, whereas Create receives bytesPerSector and bytesCapacity as
        /// strings.
        /// </summary>
        ulong SectorSize(string id);
        System.Threading.Tasks.Task<ulong> StartSectorSize(string id);
        CachedResponse<ulong> CachedSectorSize(string id, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<ulong>> StartCachedSectorSize(string id, string knownETag);

        ulong TotalSectorCapacity(string id);
        System.Threading.Tasks.Task<ulong> StartTotalSectorCapacity(string id);
        CachedResponse<ulong> CachedTotalSectorCapacity(string id, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<ulong>> StartCachedTotalSectorCapacity(string id, string knownETag);

        string BaseFileName(string id);
        System.Threading.Tasks.Task<string> StartBaseFileName(string id);
        CachedResponse<string> CachedBaseFileName(string id, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<string>> StartCachedBaseFileName(string id, string knownETag);

        string SnapshotFileName(string id);
        System.Threading.Tasks.Task<string> StartSnapshotFileName(string id);
        CachedResponse<string> CachedSnapshotFileName(string id, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<string>> StartCachedSnapshotFileName(string id, string knownETag);

        void TakeSnapshot(string id);
        System.Threading.Tasks.Task StartTakeSnapshot(string id);

        /// <summary>
        /// Delete, Read, Write, WriteStream and BeginBatch all take a target string next to the id.
        /// </summary>
        void Delete(string id, string target);
        System.Threading.Tasks.Task StartDelete(string id, string target);

        string ReadCustomMetadata(CustomMetadataDescriptor customMetadataDescriptor);
        System.Threading.Tasks.Task<string> StartReadCustomMetadata(CustomMetadataDescriptor customMetadataDescriptor);

        void WriteCustomMetadata(string value, CustomMetadataDescriptor customMetadataDescriptor);
        System.Threading.Tasks.Task StartWriteCustomMetadata(string value, CustomMetadataDescriptor customMetadataDescriptor);

        System.IO.Stream Read(string id, string target, string sectorOffset, string sectorLength);
        System.Threading.Tasks.Task<System.IO.Stream> StartRead(string id, string target, string sectorOffset, string sectorLength);

        /// <summary>
        /// Write names a sector offset and length; WriteStream takes only the id, the target and
        /// the content.
        /// </summary>
        void Write(string id, string target, string sectorOffset, string sectorLength, Microsoft.Http.HttpContent content);
        System.Threading.Tasks.Task StartWrite(string id, string target, string sectorOffset, string sectorLength, Microsoft.Http.HttpContent content);

        void WriteStream(string id, string target, Microsoft.Http.HttpContent content);
        System.Threading.Tasks.Task StartWriteStream(string id, string target, Microsoft.Http.HttpContent content);

        /// <summary>
        /// BeginBatch takes both id and target, but EndBatch takes the id alone.
        /// </summary>
        void BeginBatch(string id, string target);
        System.Threading.Tasks.Task StartBeginBatch(string id, string target);

        void EndBatch(string id);
        System.Threading.Tasks.Task StartEndBatch(string id);

        /// <summary>
        /// The CHS result comes back as a single string rather than a structured type, so the
        /// caller must parse it.
        /// </summary>
        string TranslateSectorOffsetToChsTuple(string id, string sectorOffset);
        System.Threading.Tasks.Task<string> StartTranslateSectorOffsetToChsTuple(string id, string sectorOffset);
        CachedResponse<string> CachedTranslateSectorOffsetToChsTuple(string id, string sectorOffset, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<string>> StartCachedTranslateSectorOffsetToChsTuple(string id, string sectorOffset, string knownETag);
    }
}
