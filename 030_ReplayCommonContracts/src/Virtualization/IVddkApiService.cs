using System.IO;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization.VddkApi;

namespace Replay.Common.Contracts.Virtualization
{
    /// <summary>
    /// This interface defines the Vddk functionality.
    /// </summary>
    public interface IVddkApiService
    {
        /// <summary>
        /// Connects to VDDK.
        /// </summary>
        /// <returns Name="Int64">Created disk handle.</returns>
        long Connect(ConnectParameters connectParameters);

        /// <summary>
        /// Extended connection to VDDK.
        /// </summary>
        long ConnectEx(string readOnly, string snapshotRef, string transportModes, ConnectParameters connectParameters);

        /// <summary>
        /// Creates VMDK.
        /// </summary>
        void Create(string path, CreateParameters createParameters);

        /// <summary>
        /// Creates a child disk.
        /// </summary>
        /// <param Name="childPath">The path to a child disk.</param>
        /// <param Name="diskType">The new child's disk type.</param>
        /// <param Name="diskHandle">The disk handle.</param>
        void CreateChild(string childPath, string diskType, string diskHandle);

        /// <summary>
        /// Attaches a disk to a parent.
        /// </summary>
        /// <param Name="parentDiskHandle">The parent handle.</param>
        /// <param Name="childDiskHandle">The child handle.</param>
        void Attach(string parentDiskHandle, string childDiskHandle);

        /// <summary>
        /// Opens disk.
        /// </summary>
        /// <returns Name="Int64">Disk handle.</returns>
        long Open(OpenDiskParameters diskParameters);

        /// <summary>
        /// Determines if a disk with the specified path exists.
        /// </summary>
        /// <param Name="connectionHandle">Connection handle</param>
        /// <param Name="path">Path.</param>
        /// <returns Name="Boolean">True if exists.</returns>
        bool DiskExists(string path, string connectionHandle);

        /// <summary>
        /// Deletes disk.
        /// </summary>
        /// <param Name="path">Disk path.</param>
        /// <param Name="connectionHandle">Connection handle.</param>
        void Delete(string path, string connectionHandle);

        /// <summary>
        /// Gets metadata keys.
        /// </summary>
        /// <param Name="diskHandle">Disk handle.</param>
        /// <returns Name="StringCollection">Metadata keys.</returns>
        StringCollection GetMetadataKeys(string diskHandle);

        /// <summary>
        /// Reads the metadata with the specified key in the specified disk.
        /// </summary>
        /// <param Name="key">The metadata key to be read.</param>
        /// <param Name="diskHandle">The disk handle.</param>
        /// <returns Name="String">Metadata value.</returns>
        string ReadMetadata(string key, string diskHandle);

        /// <summary>
        /// Writes metadata.
        /// </summary>
        /// <param Name="key">The metadata key.</param>
        /// <param Name="value">The metadata value.</param>
        /// <param Name="diskHandle">The disk handle.</param>
        void WriteMetadata(string key, string value, string diskHandle);

        /// <summary>
        /// Gets the information about the disk with the specified handle.
        /// </summary>
        /// <param Name="diskHandle">The disk handle.</param>
        /// <returns Name="DiskInfo">Disk information.</returns>
        DiskInfo GetDiskInfo(string diskHandle);

        /// <summary>
        /// Tries to prepare for access.
        /// </summary>
        /// <param Name="machineName">Machine name.</param>
        /// <param Name="connectParameters">Connection parameters.</param>
        /// <returns Name="Boolean">True if successful; otherwise, false.</returns>
        bool TryPrepareForAccess(string machineName, ConnectParameters connectParameters);

        /// <summary>
        /// Ends access.
        /// </summary>
        /// <param Name="machineName">Machine name.</param>
        /// <param Name="connectParameters">Connection parameters.</param>
        void EndAccess(string machineName, ConnectParameters connectParameters);

        /// <summary>
        /// Gets transport mode.
        /// </summary>
        /// <param Name="diskHandle">Disk handle.</param>
        /// <returns Name="String">Transport mode.</returns>
        string GetTransportMode(string diskHandle);

        /// <summary>
        /// Closes connection.
        /// </summary>
        /// <param Name="connectionHandle">The connection handle.</param>
        void Disconnect(string connectionHandle);

        /// <summary>
        /// Cleans up.
        /// </summary>
        /// <param Name="shouldLog">Should log.</param>
        /// <param Name="connectionParameters">Connection parameters.</param>
        /// Used to determine VDDK host configuration
        /// <returns Name="Int64">Connected disks count</returns>
        long Cleanup(bool shouldLog, ConnectParameters connectionParameters);

        /// <summary>
        /// Closes disk.
        /// </summary>
        /// <param Name="diskHandle">Disk handle.</param>
        void Close(string diskHandle);

        /// <summary>
        /// Changes the port.
        /// </summary>
        /// <param Name="newPort">The new port value.</param>
        void ChangePort(int newPort);

        /// <summary>
        /// Determines whether the specified disk handle exists.
        /// </summary>
        /// <param Name="handle">The disk handle.</param>
        /// <returns Name="Boolean">
        /// <c>true</c> if the specified disk handle exists; otherwise, <c>false</c>.
        /// </returns>
        bool HandleExists(string handle);

        /// <summary>
        /// Writes the specified data into the disk.
        /// </summary>
        /// <param Name="diskHandle">The disk handle.</param>
        /// <param Name="startSector">The start sector.</param>
        /// <param Name="numberOfSectors">Number of sectors.</param>
        /// <param Name="data">The data to be written.</param>
        void Write(string diskHandle, ulong startSector, ulong numberOfSectors, Stream data);

        /// <summary>
        /// Reads data from disk.
        /// </summary>
        /// <param Name="diskHandle">The disk handle.</param>
        /// <param Name="startSector">The start sector.</param>
        /// <param Name="numberOfSectors">Number of sectors.</param>
        /// <param Name="data">The data to be read.</param>
        void Read(string diskHandle, ulong startSector, ulong numberOfSectors, Stream data);

        /// <summary>
        /// Clones a vmdk disks from source destination to target
        /// </summary>
        /// <param Name="request">Request with parameters</param>
        /// <returns Name="String">Identifier for async operation</returns>
        string CloneDiskFromLocalToRemote(CloneDiskFromLocalToRemoteRequest request);

        /// <summary>
        /// Gets a clone operation progress based on operation identifier
        /// </summary>
        /// <param Name="id">Operation identifier</param>
        /// <returns Name="CloneDiskFromLocalToRemoteProgressResponse">Progress response</returns>
        CloneDiskFromLocalToRemoteProgressResponse GetCloneDiskProgress(string id);

        /// <summary>
        /// Requests a Vddk cloning operation cancellation
        /// </summary>
        /// <param Name="id">Operation identifier</param>
        void CancelCloneDisk(string id);
    }
}
