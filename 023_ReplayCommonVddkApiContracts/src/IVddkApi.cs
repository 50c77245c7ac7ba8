namespace Replay.Common.VddkApi.Contracts
{
    using System;
    using System.Collections.Generic;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    /// <summary>
    /// Managed wrapper over the disk library that works with connection and disk handle objects
    /// rather than raw pointers; disposing it ends use of the library.
    /// </summary>
    public interface IVddkApi : IDisposable
    {
        void Exit();

        IVddkConnection Connect(ConnectParameters connectParameters);

        /// <summary>
        /// The transport modes string is passed through unchanged; readOnly and snapshotRef decide
        /// which snapshot the connection reads from.
        /// </summary>
        IVddkConnection ConnectEx(ConnectParameters connectParameters, bool readOnly, string snapshotRef, string transportModes);

        /// <summary>
        /// The progress callback receives the caller's state and a progress value; its bool result
        /// is handed back to the library on every progress report.
        /// </summary>
        void Create(IVddkConnection connection, string path, CreateParameters createParameters, Func<object, int, bool> progressCallback, object progressCallbackState);

        /// <summary>
        /// Creates a child disk on top of an open disk, so the child stores only changes made after
        /// it is created.
        /// </summary>
        void CreateChild(IVddkDiskHandle diskHandle, string childPath, DiskType diskType, Func<object, int, bool> progressCallback, object progressCallbackState);

        /// <summary>
        /// The parent and child must both be open handles; the child is linked beneath the parent.
        /// </summary>
        void Attach(IVddkDiskHandle parentDiskHandle, IVddkDiskHandle childDiskHandle);

        IVddkDiskHandle Open(IVddkConnection connection, string path, OpenFlags openFlags);

        bool DiskExists(IVddkConnection connection, string path);

        void Delete(IVddkConnection connection, string path);

        string[] GetMetadataKeys(IVddkDiskHandle diskHandle);

        string ReadMetadata(IVddkDiskHandle diskHandle, string key);

        void WriteMetadata(IVddkDiskHandle diskHandle, string key, string value);

        /// <summary>
        /// Start and count are in sectors, not bytes, and the buffer must hold numberOfSectors
        /// whole sectors.
        /// </summary>
        void Read(IVddkDiskHandle diskHandle, ulong startSector, ulong numberOfSectors, Containers.Contracts.Buffers.IBuffer<byte> buffer);

        void Write(IVddkDiskHandle diskHandle, ulong startSector, ulong numberOfSectors, Containers.Contracts.Buffers.IBuffer<byte> buffer);

        DiskInfo GetDiskInfo(IVddkDiskHandle diskHandle);

        /// <summary>
        /// Returns false instead of throwing when the machine cannot be prepared; each successful
        /// call should be matched by EndAccess with the same parameters and machine name.
        /// </summary>
        bool TryPrepareForAccess(ConnectParameters connectParameters, string machineName);

        void EndAccess(ConnectParameters connectParameters, string machineName);

        void Cleanup(ConnectParameters connectParameters);

        string GetTransportMode(IVddkDiskHandle diskHandle);

        /// <summary>
        /// Combines disks that are already open into one set so their guest volumes can be listed
        /// and mounted.
        /// </summary>
        IVddkDiskSetHandle OpenDiskSet(ICollection<IVddkDiskHandle> diskHandles, bool openReadOnly);

        IVddkDiskSetHandle OpenDisks(IVddkConnection connection, ICollection<string> diskNames, OpenFlags openFlags);

        IVddkVolumeHandlesCollection GetVolumeHandles(IVddkDiskSetHandle diskSetHandle);

        /// <summary>
        /// Takes a raw native pointer instead of a wrapper, so it can test handles that no wrapper
        /// object owns.
        /// </summary>
        bool HandleExists(IntPtr handle);

        /// <summary>
        /// Clones a local disk to a remote directory.
        /// </summary>
        /// <param name="remoteTargetPath">
        /// The remote target path.
        /// </param>
        /// <param name="localSourcePath">
        /// The local source path.
        /// </param>
        /// <param name="connectParameters">
        /// The connect parameters.
        /// </param>
        /// <param name="createParameters">
        /// The create Parameters.
        /// </param>
        /// <param name="transport">
        /// The transport.
        /// </param>
        /// <returns>
        /// The id of the clone disk callback.
        /// </returns>
        string CloneDiskFromLocalToRemote(
            string remoteTargetPath,
            string localSourcePath,
            ConnectParameters connectParameters,
            CreateParameters createParameters,
            string transport);

        /// <summary>
        /// The get clone disk progress.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        /// <returns>
        /// The progress of the clone
        /// </returns>
        Replay.Common.Contracts.Virtualization.VddkApi.CloneDiskFromLocalToRemoteProgressResponse GetCloneDiskProgress(string id);

        /// <summary>
        /// The cancel clone disk.
        /// </summary>
        /// <param name="id">
        /// The id.
        /// </param>
        void CancelCloneDisk(string id);
    }
}
