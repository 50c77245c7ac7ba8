/*
 * Declares the raw native layer behind IVddkApi, where every handle is an IntPtr instead of a
 * typed interface. Connect or ConnectEx yields a connection handle for Create, Open, Delete,
 * DiskExists and OpenDisks. Open yields a disk handle for Read, Write, metadata, GetDiskInfo,
 * CreateChild and Attach. OpenDiskSet or OpenDisks yields a disk-set handle for GetOSInfo and
 * GetVolumeHandles, and volume handles then feed GetVolumeInfo, Mount and Dismount. Each kind of
 * handle has its own release call: Disconnect, Close, CloseDiskSet or FreeVolumeHandles.
 */
namespace Replay.Common.VddkApi.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    using Replay.Common.VddkApi.Contracts.NativeTypes;

    /// <summary>
    /// InitEx takes three of these, one each for info, warning and panic messages.
    /// </summary>
    public delegate void VddkGenericLoggingCallback(string message);

    public interface IVddkApiNative
    {
        void InitEx(
            VddkGenericLoggingCallback infoLogCallback,
            VddkGenericLoggingCallback warnLogCallback,
            VddkGenericLoggingCallback panicLogCallback,
            string libDir,
            string configFilePath);

        void Exit();

        IntPtr Connect(ConnectParameters connectParameters);

        IntPtr ConnectEx(ConnectParameters connectParameters, bool readOnly, string snapshotRef, string transportModes);

        void Create(IntPtr connectionHandle, string path, CreateParameters createParameters, Func<object, int, bool> progressCallback, object progressCallbackState);

        void CloneFromLocalToRemote(
            IntPtr destinationConnection,
            string destinationDiskPath,
            IntPtr localConnection,
            string localDiskFileName,
            CreateParameters createParameters,
            Func<object, int, bool> progressCallback,
            object progressCallbackState);

        void CreateChild(IntPtr diskHandle, string childPath, DiskType diskType, Func<object, int, bool> progressCallback, object progressCallbackState);

        void Attach(IntPtr parentDiskHandle, IntPtr childDiskHandle);

        /// <summary>
        /// The cancellationToken and the corrupted-state flag appear only here, not on
        /// IVddkApi.Open; the flag defaults to false.
        /// </summary>
        IntPtr Open(IntPtr connectionHandle, string path, OpenFlags openFlags, CancellationToken cancellationToken, bool handleProcessCorruptedStateExceptions = false);

        bool DiskExists(IntPtr connectionHandle, string path);

        void Delete(IntPtr connectionHandle, string path);

        string[] GetMetadataKeys(IntPtr diskHandle);

        string ReadMetadata(IntPtr diskHandle, string key);

        void WriteMetadata(IntPtr diskHandle, string key, string value);

        /// <summary>
        /// Positions and lengths count sectors, not bytes: with VixDiskLib's 512-byte sectors,
        /// reading 8 sectors fills 4096 bytes of the buffer.
        /// </summary>
        void Read(IntPtr diskHandle, ulong startSector, ulong numberOfSectors, Containers.Contracts.Buffers.IBuffer<byte> buffer, bool handleProcessCorruptedStateExceptions);

        void Write(IntPtr diskHandle, ulong startSector, ulong numberOfSectors, Containers.Contracts.Buffers.IBuffer<byte> buffer, bool handleProcessCorruptedStateExceptions);

        DiskInfo GetDiskInfo(IntPtr diskHandle);

        bool TryPrepareForAccess(ConnectParameters connectParameters, string machineName);

        void EndAccess(ConnectParameters connectParameters, string machineName);

        string GetTransportMode(IntPtr diskHandle);

        /// <summary>
        /// Both overloads return a disk-set handle that is released with CloseDiskSet, not Close.
        /// </summary>
        IntPtr OpenDiskSet(ICollection<IntPtr> diskHandles, bool openReadOnly);

        IntPtr OpenDisks(IntPtr connectionHandle, ICollection<string> diskNames, OpenFlags openFlags);

        /// <summary>
        /// Returns one pointer covering all volumes, with their number in count; release it through
        /// FreeVolumeHandles.
        /// </summary>
        IntPtr GetVolumeHandles(IntPtr diskSetHandle, out int count);

        void Disconnect(IntPtr connectionHandle);

        /// <summary>
        /// Unlike most calls here, returns its outcome as a VixError value.
        /// </summary>
        VixError Cleanup(ConnectParameters connectParameters, bool shouldLog);

        void Close(IntPtr diskHandle, bool handleProcessCorruptedStateExceptions = false);

        void CloseDiskSet(IntPtr diskSetHandle);

        void FreeVolumeHandles(IntPtr volumesHandle);

        OSInfo GetOSInfo(IntPtr diskSetHandle);

        VolumeInfo GetVolumeInfo(IntPtr volumeHandle);

        void Mount(IntPtr volumeHandle, bool isReadOnly);

        void Dismount(IntPtr volumeHandle, bool force);
    }
}
