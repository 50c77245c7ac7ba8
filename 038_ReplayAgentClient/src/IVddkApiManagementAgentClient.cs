/*
 * Declares remote operations on VDDK disks: connecting, creating and opening disks, metadata,
 * access preparation, sector reads and writes, cleanup, and disk cloning with progress and cancel
 * calls keyed by a string id. Connect, ConnectEx and Open return a long, yet every handle
 * parameter elsewhere is a string, so callers must convert those results to text before passing
 * them back. Sector positions, readOnly, shouldLog and newPort are also strings. Each operation
 * except ResetConnection has a Start-prefixed Task twin, and only DiskExists also has a Cached
 * form.
 */
using System.Threading.Tasks;
using WCFClientBase;
using Replay.Common.Contracts.Virtualization.VddkApi;
using Replay.Common.Contracts.CollectionDataContracts;

namespace Replay.Agent.Client
{
    public interface IVddkApiManagementAgentClient
    {
        void ResetConnection();

        long Connect(ConnectParameters connectParameters);
        System.Threading.Tasks.Task<long> StartConnect(ConnectParameters connectParameters);

        /// <summary>
        /// Adds readOnly, snapshotRef and transportModes, all as strings, ahead of the same
        /// ConnectParameters that Connect takes.
        /// </summary>
        long ConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters);
        System.Threading.Tasks.Task<long> StartConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters);

        void Create(string path, CreateParameters createParameters);
        System.Threading.Tasks.Task StartCreate(string path, CreateParameters createParameters);

        void CreateChild(string childPath, string diskType, string diskHandle);
        System.Threading.Tasks.Task StartCreateChild(string childPath, string diskType, string diskHandle);

        /// <summary>
        /// The parent handle comes first and the child handle second; both are strings, so the
        /// compiler cannot catch swapped arguments.
        /// </summary>
        void Attach(string parentDiskHandle, string childDiskHandle);
        System.Threading.Tasks.Task StartAttach(string parentDiskHandle, string childDiskHandle);

        long Open(OpenDiskParameters diskParameters);
        System.Threading.Tasks.Task<long> StartOpen(OpenDiskParameters diskParameters);

        bool DiskExists(string path, string connectionHandle);
        System.Threading.Tasks.Task<bool> StartDiskExists(string path, string connectionHandle);
        CachedResponse<bool> CachedDiskExists(string path, string connectionHandle, string knownETag);
        System.Threading.Tasks.Task<CachedResponse<bool>> StartCachedDiskExists(string path, string connectionHandle, string knownETag);

        void Delete(string path, string connectionHandle);
        System.Threading.Tasks.Task StartDelete(string path, string connectionHandle);

        StringCollection GetMetadataKeys(string diskHandle);
        System.Threading.Tasks.Task<StringCollection> StartGetMetadataKeys(string diskHandle);

        string ReadMetadata(string diskHandle, string key);
        System.Threading.Tasks.Task<string> StartReadMetadata(string diskHandle, string key);

        void WriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata);
        System.Threading.Tasks.Task StartWriteMetadata(string diskHandle, VddkDiskMetadata diskMetadata);

        DiskInfo GetDiskInfo(string diskHandle);
        System.Threading.Tasks.Task<DiskInfo> StartGetDiskInfo(string diskHandle);

        /// <summary>
        /// Reports its outcome as a bool, and EndAccess takes the same AccessParameters type.
        /// </summary>
        bool TryPrepareForAccess(AccessParameters accessParameters);
        System.Threading.Tasks.Task<bool> StartTryPrepareForAccess(AccessParameters accessParameters);

        void EndAccess(AccessParameters accessParameters);
        System.Threading.Tasks.Task StartEndAccess(AccessParameters accessParameters);

        string GetTransportMode(string diskHandle);
        System.Threading.Tasks.Task<string> StartGetTransportMode(string diskHandle);

        void Disconnect(string connectionHandle);
        System.Threading.Tasks.Task StartDisconnect(string connectionHandle);

        long Cleanup(string shouldLog, ConnectParameters connectionParameters);
        System.Threading.Tasks.Task<long> StartCleanup(string shouldLog, ConnectParameters connectionParameters);

        void Close(string diskHandle);
        System.Threading.Tasks.Task StartClose(string diskHandle);

        void ChangePort(string newPort);
        System.Threading.Tasks.Task StartChangePort(string newPort);

        bool HandleExists(string handle);
        System.Threading.Tasks.Task<bool> StartHandleExists(string handle);

        /// <summary>
        /// The sector range is given as strings, and the data goes as an HttpContent body; Read
        /// returns its data as a Stream instead.
        /// </summary>
        void Write(string diskHandle, string startSector, string numberOfSectors, Microsoft.Http.HttpContent content);
        System.Threading.Tasks.Task StartWrite(string diskHandle, string startSector, string numberOfSectors, Microsoft.Http.HttpContent content);

        System.IO.Stream Read(string diskHandle, string startSector, string numberOfSectors);
        System.Threading.Tasks.Task<System.IO.Stream> StartRead(string diskHandle, string startSector, string numberOfSectors);

        void ExitApplication();
        System.Threading.Tasks.Task StartExitApplication();

        /// <summary>
        /// Returns a string, and GetCloneDiskProgress and CancelCloneDisk each take a string id.
        /// </summary>
        string CloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request);
        System.Threading.Tasks.Task<string> StartCloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request);

        CloneDiskFromLocalToRemoteProgressResponse GetCloneDiskProgress(string id);
        System.Threading.Tasks.Task<CloneDiskFromLocalToRemoteProgressResponse> StartGetCloneDiskProgress(string id);

        void CancelCloneDisk(string id);
        System.Threading.Tasks.Task StartCancelCloneDisk(string id);
    }
}
