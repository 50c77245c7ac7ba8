using System;
using System.IO;
using Microsoft.Http;
using System.Threading.Tasks;

using Replay.Common.Contracts;
using Replay.Common.Contracts.AD;
using Replay.Common.Contracts.Virtualization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization.VddkApi;
using WCFClientBase;


namespace Replay.Core.Client
{
    /// <summary>
    /// Replay VDDK API client
    /// </summary>
    public interface IVddkApiManagementCoreClient
    {
        /// <summary>
        /// Reset Connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Connects this instance.
        /// </summary>
        /// <param name="connectParameters">The connect parameters.</param>
        /// <returns>System.Int64.</returns>
        long Connect(ConnectParameters connectParameters);
        /// <summary>
        /// Starts the connect.
        /// </summary>
        /// <param name="connectParameters">The connect parameters.</param>
        /// <returns>Task&lt;System.Int64&gt;.</returns>
        Task<long> StartConnect(ConnectParameters connectParameters);
        /// <summary>
        /// Connects the ex.
        /// </summary>
        /// <param name="readOnly">The read only.</param>
        /// <param name="snapshotRef">The snapshot reference.</param>
        /// <param name="transportModes">The transport modes.</param>
        /// <param name="connectParameters">The connect parameters.</param>
        /// <returns>System.Int64.</returns>
        long ConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters);
        /// <summary>
        /// Starts the connect ex.
        /// </summary>
        /// <param name="readOnly">The read only.</param>
        /// <param name="snapshotRef">The snapshot reference.</param>
        /// <param name="transportModes">The transport modes.</param>
        /// <param name="connectParameters">The connect parameters.</param>
        /// <returns>Task&lt;System.Int64&gt;.</returns>
        Task<long> StartConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters);

        /// <summary>
        /// Creates the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="createParameters">The create parameters.</param>
        void Create(string path, CreateParameters createParameters);
        /// <summary>
        /// Starts the create.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="createParameters">The create parameters.</param>
        /// <returns>Task.</returns>
        Task StartCreate(string path, CreateParameters createParameters);

        /// <summary>
        /// Creates the child.
        /// </summary>
        /// <param name="childPath">The child path.</param>
        /// <param name="diskType">Type of the disk.</param>
        /// <param name="diskHandle">The disk handle.</param>
        void CreateChild(string childPath, string diskType, string diskHandle);
        /// <summary>
        /// Starts the create child.
        /// </summary>
        /// <param name="childPath">The child path.</param>
        /// <param name="diskType">Type of the disk.</param>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>Task.</returns>
        Task StartCreateChild(string childPath, string diskType, string diskHandle);

        /// <summary>
        /// Attaches this instance.
        /// </summary>
        /// <param name="parentDiskHandle">The parent disk handle.</param>
        /// <param name="childDiskHandle">The child disk handle.</param>
        void Attach(string parentDiskHandle, string childDiskHandle);
        /// <summary>
        /// Starts the attach.
        /// </summary>
        /// <param name="parentDiskHandle">The parent disk handle.</param>
        /// <param name="childDiskHandle">The child disk handle.</param>
        /// <returns>Task.</returns>
        Task StartAttach(string parentDiskHandle, string childDiskHandle);

        /// <summary>
        /// Opens the specified disk parameters.
        /// </summary>
        /// <param name="diskParameters">The disk parameters.</param>
        /// <returns>System.Int64.</returns>
        long Open(OpenDiskParameters diskParameters);
        /// <summary>
        /// Starts the open.
        /// </summary>
        /// <param name="diskParameters">The disk parameters.</param>
        /// <returns>Task&lt;System.Int64&gt;.</returns>
        Task<long> StartOpen(OpenDiskParameters diskParameters);

        /// <summary>
        /// Disks the exists.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        /// <returns>System.Boolean.</returns>
        bool DiskExists(string path, string connectionHandle);
        /// <summary>
        /// Starts the disk exists.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        Task<bool> StartDiskExists(string path, string connectionHandle);
        /// <summary>
        /// Disks the exists with cache.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>CachedResponse&lt;System.Boolean&gt;.</returns>
        CachedResponse<bool> CachedDiskExists(string path, string connectionHandle, string knownETag);
        /// <summary>
        /// Starts the cached disk exists.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        /// <param name="knownETag">The known e tag.</param>
        /// <returns>Task&lt;CachedResponse&lt;System.Boolean&gt;&gt;.</returns>
        Task<CachedResponse<bool>> StartCachedDiskExists(string path, string connectionHandle, string knownETag);
        /// <summary>
        /// Deletes the specified path.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        void Delete(string path, string connectionHandle);
        /// <summary>
        /// Starts the delete.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="connectionHandle">The connection handle.</param>
        /// <returns>Task.</returns>
        Task StartDelete(string path, string connectionHandle);

        /// <summary>
        /// Gets the metadata keys.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>StringCollection.</returns>
        StringCollection GetMetadataKeys(string diskHandle);
        /// <summary>
        /// Starts the get metadata keys.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>Task&lt;StringCollection&gt;.</returns>
        Task<StringCollection> StartGetMetadataKeys(string diskHandle);
        /// <summary>
        /// Reads the metadata.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="key">The key.</param>
        /// <returns>System.String.</returns>
        string ReadMetadata(string diskHandle, string key);
        /// <summary>
        /// Starts the read metadata.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="key">The key.</param>
        /// <returns>Task&lt;System.String&gt;.</returns>
        Task<string> StartReadMetadata(string diskHandle, string key);
        /// <summary>
        /// Writes the metadata.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="diskMetadata">The disk metadata.</param>
        void WriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata);
        /// <summary>
        /// Starts the write metadata.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="diskMetadata">The disk metadata.</param>
        /// <returns>Task.</returns>
        Task StartWriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata);

        /// <summary>
        /// Gets the disk information.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>DiskInfo.</returns>
        DiskInfo GetDiskInfo(string diskHandle);
        /// <summary>
        /// Starts the get disk information.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>Task&lt;DiskInfo&gt;.</returns>
        Task<DiskInfo> StartGetDiskInfo(string diskHandle);

        /// <summary>
        /// Tries the prepare for access.
        /// </summary>
        /// <param name="accessParameters">The access parameters.</param>
        /// <returns>System.Boolean.</returns>
        bool TryPrepareForAccess(AccessParameters accessParameters);
        /// <summary>
        /// Starts the try prepare for access.
        /// </summary>
        /// <param name="accessParameters">The access parameters.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        Task<bool> StartTryPrepareForAccess(AccessParameters accessParameters);
        /// <summary>
        /// Ends the access.
        /// </summary>
        /// <param name="accessParameters">The access parameters.</param>
        void EndAccess(AccessParameters accessParameters);
        /// <summary>
        /// Starts the end access.
        /// </summary>
        /// <param name="accessParameters">The access parameters.</param>
        /// <returns>Task.</returns>
        Task StartEndAccess(AccessParameters accessParameters);
        /// <summary>
        /// Gets the transport mode.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>System.String.</returns>
        string GetTransportMode(string diskHandle);
        /// <summary>
        /// Starts the get transport mode.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>Task&lt;System.String&gt;.</returns>
        Task<string> StartGetTransportMode(string diskHandle);


        /// <summary>
        /// Disconnects from the specified connection handle.
        /// </summary>
        /// <param name="connectionHandle">The connection handle.</param>
        void Disconnect(string connectionHandle);
        /// <summary>
        /// Starts the disconnect.
        /// </summary>
        /// <param name="connectionHandle">The connection handle.</param>
        /// <returns>Task.</returns>
        Task StartDisconnect(string connectionHandle);
        /// <summary>
        /// Cleanups the specified should log.
        /// </summary>
        /// <param name="shouldLog">The should log.</param>
        /// <param name="connectionParameters">The connection parameters.</param>
        /// <returns>System.Int64.</returns>
        long Cleanup(string shouldLog, ConnectParameters connectionParameters);
        /// <summary>
        /// Starts the cleanup.
        /// </summary>
        /// <param name="shouldLog">The should log.</param>
        /// <param name="connectionParameters">The connection parameters.</param>
        /// <returns>Task&lt;System.Int64&gt;.</returns>
        Task<long> StartCleanup(string shouldLog, ConnectParameters connectionParameters);
        /// <summary>
        /// Close the specified disk handle.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        void Close(string diskHandle);
        /// <summary>
        /// Starts the close.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <returns>Task.</returns>
        Task StartClose(string diskHandle);
        /// <summary>
        /// Changes the port.
        /// </summary>
        /// <param name="newPort">The new port.</param>
        void ChangePort(string newPort);
        /// <summary>
        /// Starts the change port.
        /// </summary>
        /// <param name="newPort">The new port.</param>
        /// <returns>Task.</returns>
        Task StartChangePort(string newPort);
        /// <summary>
        /// Handles the exists.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns>System.Boolean.</returns>
        bool HandleExists(string handle);
        /// <summary>
        /// Starts the handle exists.
        /// </summary>
        /// <param name="handle">The handle.</param>
        /// <returns>Task&lt;System.Boolean&gt;.</returns>
        Task<bool> StartHandleExists(string handle);

        /// <summary>
        /// Writes the specified disk handle.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numberOfSectors">The number of sectors.</param>
        /// <param name="content">The content.</param>
        void Write(string diskHandle, string startSector, string numberOfSectors, HttpContent content);
        /// <summary>
        /// Starts the write.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numberOfSectors">The number of sectors.</param>
        /// <param name="content">The content.</param>
        /// <returns>Task.</returns>
        Task StartWrite(string diskHandle, string startSector, string numberOfSectors, HttpContent content);

        /// <summary>
        /// Reads the specified disk handle.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numberOfSectors">The number of sectors.</param>
        /// <returns>Stream.</returns>
        Stream Read(string diskHandle, string startSector, string numberOfSectors);
        /// <summary>
        /// Starts the read.
        /// </summary>
        /// <param name="diskHandle">The disk handle.</param>
        /// <param name="startSector">The start sector.</param>
        /// <param name="numberOfSectors">The number of sectors.</param>
        /// <returns>Task&lt;Stream&gt;.</returns>
        Task<Stream> StartRead(string diskHandle, string startSector, string numberOfSectors);

        /// <summary>
        /// Exits the application.
        /// </summary>
        void ExitApplication();
        /// <summary>
        /// Starts the exit application.
        /// </summary>
        /// <returns>Task.</returns>
        Task StartExitApplication();


        /// <summary>
        /// Clones the disk from local to remote.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>System.String.</returns>
        string CloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request);
        /// <summary>
        /// Starts the clone disk from local to remote.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>Task&lt;System.String&gt;.</returns>
        Task<string> StartCloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request);

        /// <summary>
        /// Gets the clone disk progress.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>CloneDiskFromLocalToRemoteProgressResponse.</returns>
        CloneDiskFromLocalToRemoteProgressResponse GetCloneDiskProgress(string id);

        /// <summary>
        /// Starts the get clone disk progress.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>Task&lt;CloneDiskFromLocalToRemoteProgressResponse&gt;.</returns>
        Task<CloneDiskFromLocalToRemoteProgressResponse> StartGetCloneDiskProgress(string id);

        /// <summary>
        /// Cancels the clone disk.
        /// </summary>
        /// <param name="id">The operation id.</param>
        void CancelCloneDisk(string id);

        /// <summary>
        /// Starts the cancel clone disk.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Task.</returns>
        Task StartCancelCloneDisk(string id);
    } //end interface
}
