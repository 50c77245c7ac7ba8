using System;
using System.IO;
using System.Threading.Tasks;

using Microsoft.Http;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.WhiteLabeling.Contracts;
using WCFClientBase;

namespace Replay.Core.Client
{
    public interface IVirtualDiskManagementCoreClient
    {
        /// <summary>
        /// Frees the current connection to the service (e.g. the next call will open a new connection)
        /// </summary>
        void ResetConnection();
        
        /// <summary>
        /// Creates a new Virtual Disk using the provided options
        /// </summary>
        /// <param name="path">Path for the resulting virtual disk</param>
        /// <param name="bytesCapacity">Total bytes capacity</param>
        /// <param name="bytesPerSector">Bytes per sector</param>
        /// <param name="containsBootSystemVolume">true if contains a boot system volume, false if not</param>
        /// <param name="preallocate">true to preallocate the disk, false not</param>
        /// <returns>Identifier for the opened virtual disk</returns>
        System.Guid Create(string path,
                  string bytesCapacity,
                  string bytesPerSector,
                  string containsBootSystemVolume,
                  string preallocate
);

        /// <summary>
        /// Creates a new Virtual Disk using the provided options
        /// </summary>
        /// <param name="path">Path for the resulting virtual disk</param>
        /// <param name="bytesCapacity">Total bytes capacity</param>
        /// <param name="bytesPerSector">Bytes per sector</param>
        /// <param name="containsBootSystemVolume">true if contains a boot system volume, false if not</param>
        /// <param name="preallocate">true to preallocate the disk, false not</param>
        /// <returns>Identifier for the opened virtual disk</returns>
        System.Threading.Tasks.Task<System.Guid> StartCreate(string path,
                string bytesCapacity,
                string bytesPerSector,
                string containsBootSystemVolume,
                string preallocate
);
    
        /// <summary>
        /// Creates a new Virtual Disk using the provided options
        /// </summary>
        /// <param name="path">Path for the resulting virtual disk</param>
        /// <param name="bytesCapacity">Total bytes capacity</param>
        /// <param name="bytesPerSector">Bytes per sector</param>
        /// <param name="containsBootSystemVolume">true if contains a boot system volume, false if not</param>
        /// <param name="preallocate">true to preallocate the disk, false not</param>
        /// <returns>ID of the task that performs the create operation</returns>
        System.Guid StartCreateVirtualDiskTask(string path,
                  string bytesCapacity,
                  string bytesPerSector,
                  string containsBootSystemVolume,
                  string preallocate
);

        /// <summary>
        /// Creates a new Virtual Disk using the provided options
        /// </summary>
        /// <param name="path">Path for the resulting virtual disk</param>
        /// <param name="bytesCapacity">Total bytes capacity</param>
        /// <param name="bytesPerSector">Bytes per sector</param>
        /// <param name="containsBootSystemVolume">true if contains a boot system volume, false if not</param>
        /// <param name="preallocate">true to preallocate the disk, false not</param>
        /// <returns>ID of the task that performs the create operation</returns>
        System.Threading.Tasks.Task<System.Guid> StartStartCreateVirtualDiskTask(string path,
                string bytesCapacity,
                string bytesPerSector,
                string containsBootSystemVolume,
                string preallocate
);
    
        /// <summary>
        /// Returns the virtual disk ID that was created by a Create operation
        /// </summary>
        /// <param name="taskId">Task ID of the create operation</param>
        /// <returns>Virtual disk ID</returns>
        System.Guid GetVirtualDiskFromTask(string taskId);
            
        /// <summary>
        /// Returns the virtual disk ID that was created by a Create operation
        /// </summary>
        /// <param name="taskId">Task ID of the create operation</param>
        /// <returns>Virtual disk ID</returns>
        System.Threading.Tasks.Task<System.Guid> StartGetVirtualDiskFromTask(string taskId);

        /// <summary>
        /// Returns the virtual disk ID that was created by a Create operation
        /// </summary>
        /// <param name="taskId">Task ID of the create operation</param>
        /// <returns>Virtual disk ID</returns>
		WCFClientBase.CachedResponse<System.Guid> CachedGetVirtualDiskFromTask(string taskId, string knownETag);
            
        /// <summary>
        /// Returns the virtual disk ID that was created by a Create operation
        /// </summary>
        /// <param name="taskId">Task ID of the create operation</param>
        /// <returns>Virtual disk ID</returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<System.Guid>> StartCachedGetVirtualDiskFromTask(string taskId, string knownETag);

        /// <summary>
        /// Opens a new Virtual Disk pointing to the provided location
        /// </summary>
        /// <param name="path">Path of the virtual disk to open</param>
        /// <returns>Identifier for the opened virtual disk</returns>
        System.Guid Open(string path);

        /// <summary>
        /// Opens a new Virtual Disk pointing to the provided location
        /// </summary>
        /// <param name="path">Path of the virtual disk to open</param>
        /// <returns>Identifier for the opened virtual disk</returns>
        System.Threading.Tasks.Task<System.Guid> StartOpen(string path);
    
        /// <summary>
        /// Closes a Virtual Disk and all of its opened resources
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        void Close(string id);

        /// <summary>
        /// Closes a Virtual Disk and all of its opened resources
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        System.Threading.Tasks.Task StartClose(string id);
    
        /// <summary>
        /// Returns true if there is a snapshot mounted over the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns true if there is a snapshot mounted over the virtual disk</returns>
        bool HasSnapshot(
                string id);

        /// <summary>
        /// Returns true if there is a snapshot mounted over the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns true if there is a snapshot mounted over the virtual disk</returns>
        System.Threading.Tasks.Task<bool> StartHasSnapshot(string id);

        /// <summary>
        /// Returns true if there is a snapshot mounted over the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns true if there is a snapshot mounted over the virtual disk</returns>
		WCFClientBase.CachedResponse<bool> CachedHasSnapshot(string id, string knownETag);
            
        /// <summary>
        /// Returns true if there is a snapshot mounted over the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns true if there is a snapshot mounted over the virtual disk</returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<bool>> StartCachedHasSnapshot(string id, string knownETag);

        /// <summary>
        /// Returns the size (in bytes) of a single sector
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the size (in bytes) of a single sector</returns>
        ulong SectorSize(
                string id);

        /// <summary>
        /// Returns the size (in bytes) of a single sector
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the size (in bytes) of a single sector</returns>
        System.Threading.Tasks.Task<ulong> StartSectorSize(string id);

        /// <summary>
        /// Returns the size (in bytes) of a single sector
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the size (in bytes) of a single sector</returns>
		WCFClientBase.CachedResponse<ulong> CachedSectorSize(string id, string knownETag);
            
        /// <summary>
        /// Returns the size (in bytes) of a single sector
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the size (in bytes) of a single sector</returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<ulong>> StartCachedSectorSize(string id, string knownETag);

        /// <summary>
        /// Returns the total sectors of the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the total sectors of the virtual disk</returns>
        ulong TotalSectorCapacity(
                string id);

        /// <summary>
        /// Returns the total sectors of the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the total sectors of the virtual disk</returns>
        System.Threading.Tasks.Task<ulong> StartTotalSectorCapacity(string id);

        /// <summary>
        /// Returns the total sectors of the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the total sectors of the virtual disk</returns>
		WCFClientBase.CachedResponse<ulong> CachedTotalSectorCapacity(string id, string knownETag);
            
        /// <summary>
        /// Returns the total sectors of the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the total sectors of the virtual disk</returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<ulong>> StartCachedTotalSectorCapacity(string id, string knownETag);

        /// <summary>
        /// Returns the virtual disk's base file name
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's base file name</returns>
        string BaseFileName(
                string id);

        /// <summary>
        /// Returns the virtual disk's base file name
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's base file name</returns>
        System.Threading.Tasks.Task<string> StartBaseFileName(string id);

        /// <summary>
        /// Returns the virtual disk's base file name
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's base file name</returns>
		WCFClientBase.CachedResponse<string> CachedBaseFileName(string id, string knownETag);
            
        /// <summary>
        /// Returns the virtual disk's base file name
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's base file name</returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<string>> StartCachedBaseFileName(string id, string knownETag);

        /// <summary>
        /// Returns the virtual disk's snapshot file name (if it has a snapshot)
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's snapshot file name (if it has a snapshot)</returns>
        string SnapshotFileName(
                string id);

        /// <summary>
        /// Returns the virtual disk's snapshot file name (if it has a snapshot)
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's snapshot file name (if it has a snapshot)</returns>
        System.Threading.Tasks.Task<string> StartSnapshotFileName(string id);

        /// <summary>
        /// Returns the virtual disk's snapshot file name (if it has a snapshot)
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's snapshot file name (if it has a snapshot)</returns>
		WCFClientBase.CachedResponse<string> CachedSnapshotFileName(string id, string knownETag);
            
        /// <summary>
        /// Returns the virtual disk's snapshot file name (if it has a snapshot)
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <returns>Returns the virtual disk's snapshot file name (if it has a snapshot)</returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<string>> StartCachedSnapshotFileName(string id, string knownETag);

        /// <summary>
        /// Takes a non-modifiable snapshot of the current virtual disk and any child relationship and switches the virtual disk to a snapshot that allows to read/write operations
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        void TakeSnapshot(
                string id);

        /// <summary>
        /// Takes a non-modifiable snapshot of the current virtual disk and any child relationship and switches the virtual disk to a snapshot that allows to read/write operations
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        System.Threading.Tasks.Task StartTakeSnapshot(string id);
    
        /// <summary>
        /// Deletes the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Target to delete - Current | Snapshot | Self | All</param>
        void Delete(string id,
                  string target
);

        /// <summary>
        /// Deletes the virtual disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Target to delete - Current | Snapshot | Self | All</param>
        System.Threading.Tasks.Task StartDelete(string id,
                string target
);
    
        /// <summary>
        /// Reads the specified custom metadata
        /// </summary>
        /// <param name="customMetadataDescriptor">A value specifying the user metadata to read and the way it should be handled</param>
        /// <returns>The metadata</returns>
        string ReadCustomMetadata(
                Replay.Common.Contracts.Virtualization.CustomMetadataDescriptor customMetadataDescriptor);

        /// <summary>
        /// Reads the specified custom metadata
        /// </summary>
        /// <param name="customMetadataDescriptor">A value specifying the user metadata to read and the way it should be handled</param>
        /// <returns>The metadata</returns>
        System.Threading.Tasks.Task<string> StartReadCustomMetadata(Replay.Common.Contracts.Virtualization.CustomMetadataDescriptor customMetadataDescriptor);
    
        /// <summary>
        /// Writes the specified custom metadata
        /// </summary>
        /// <param name="value">The metadata value</param>
        /// <param name="customMetadataDescriptor">A value specifying the user metadata to write and the way it should be handled</param>
        void WriteCustomMetadata(string value,
                  Replay.Common.Contracts.Virtualization.CustomMetadataDescriptor customMetadataDescriptor);

        /// <summary>
        /// Writes the specified custom metadata
        /// </summary>
        /// <param name="value">The metadata value</param>
        /// <param name="customMetadataDescriptor">A value specifying the user metadata to write and the way it should be handled</param>
        System.Threading.Tasks.Task StartWriteCustomMetadata(string value,
                Replay.Common.Contracts.Virtualization.CustomMetadataDescriptor customMetadataDescriptor);
    
        /// <summary>
        /// Reads a set of contiguous sectors into the stream
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">The position from which to read</param>
        /// <param name="sectorOffset">Offset (in sectors, from the first sector) at which the read starts</param>
        /// <param name="sectorLength">Number of sectors to be read</param>
        /// <returns>Stream with the sectors read</returns>
        System.IO.Stream Read(string id,
                  string target,
                  string sectorOffset,
                  string sectorLength
);

        /// <summary>
        /// Reads a set of contiguous sectors into the stream
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">The position from which to read</param>
        /// <param name="sectorOffset">Offset (in sectors, from the first sector) at which the read starts</param>
        /// <param name="sectorLength">Number of sectors to be read</param>
        /// <returns>Stream with the sectors read</returns>
        System.Threading.Tasks.Task<System.IO.Stream> StartRead(string id,
                string target,
                string sectorOffset,
                string sectorLength
);

        /// <summary>
        /// Writes a set of contiguous sectors from the provided content into the disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Where to write</param>
        /// <param name="sectorOffset">Offset (in sectors, from the first sector) at which the write starts</param>
        /// <param name="sectorLength">Number of sectors to write</param>
        /// <param name="content">Content to write</param>
        void Write(string id,
                  string target,
                  string sectorOffset,
                  string sectorLength,
                  Microsoft.Http.HttpContent content
);

        /// <summary>
        /// Writes a set of contiguous sectors from the provided content into the disk
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Where to write</param>
        /// <param name="sectorOffset">Offset (in sectors, from the first sector) at which the write starts</param>
        /// <param name="sectorLength">Number of sectors to write</param>
        /// <param name="content">Content to write</param>
        System.Threading.Tasks.Task StartWrite(string id,
                string target,
                string sectorOffset,
                string sectorLength,
                Microsoft.Http.HttpContent content
);
    
        /// <summary>
        /// Writes a series of contiguous sectors starting at sector 0
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Where to write</param>
        /// <param name="content">Content to write</param>
        void WriteStream(string id,
                  string target,
                  Microsoft.Http.HttpContent content
);

        /// <summary>
        /// Writes a series of contiguous sectors starting at sector 0
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Where to write</param>
        /// <param name="content">Content to write</param>
        System.Threading.Tasks.Task StartWriteStream(string id,
                string target,
                Microsoft.Http.HttpContent content
);
    
        /// <summary>
        /// Begins a Read/Write sequential batch
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Target for all batch's Read/Write operations</param>
        void BeginBatch(string id,
                  string target
);

        /// <summary>
        /// Begins a Read/Write sequential batch
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="target">Target for all batch's Read/Write operations</param>
        System.Threading.Tasks.Task StartBeginBatch(string id,
                string target
);
    
        /// <summary>
        /// Ends the currently active batch
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        void EndBatch(
                string id);

        /// <summary>
        /// Ends the currently active batch
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        System.Threading.Tasks.Task StartEndBatch(string id);
    
        /// <summary>
        /// Returns the CHS (Cilinder-Head-Sector) tuple corresponding for the supplied sector offset
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="sectorOffset">The offset to be translated to a CHS tuple</param>
        /// <returns>CHS tuple as a string with the format: <cilinder>-<head>-<sector></returns>
        string TranslateSectorOffsetToChsTuple(string id,
                string sectorOffset
);

        /// <summary>
        /// Returns the CHS (Cilinder-Head-Sector) tuple corresponding for the supplied sector offset
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="sectorOffset">The offset to be translated to a CHS tuple</param>
        /// <returns>CHS tuple as a string with the format: <cilinder>-<head>-<sector></returns>
        System.Threading.Tasks.Task<string> StartTranslateSectorOffsetToChsTuple(string id,
                string sectorOffset
);

        /// <summary>
        /// Returns the CHS (Cilinder-Head-Sector) tuple corresponding for the supplied sector offset
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="sectorOffset">The offset to be translated to a CHS tuple</param>
        /// <returns>CHS tuple as a string with the format: <cilinder>-<head>-<sector></returns>
		WCFClientBase.CachedResponse<string> CachedTranslateSectorOffsetToChsTuple(string id,
                  string sectorOffset,
                  string knownETag
);
            
        /// <summary>
        /// Returns the CHS (Cilinder-Head-Sector) tuple corresponding for the supplied sector offset
        /// </summary>
        /// <param name="id">Identifier for an already open disk</param>
        /// <param name="sectorOffset">The offset to be translated to a CHS tuple</param>
        /// <returns>CHS tuple as a string with the format: <cilinder>-<head>-<sector></returns>
        System.Threading.Tasks.Task<WCFClientBase.CachedResponse<string>> StartCachedTranslateSectorOffsetToChsTuple(string id,
                string sectorOffset,
                string knownETag
);
    }
}
