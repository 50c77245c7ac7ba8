/*
 * Exposes the native libo3e.native entry points as static extern methods, so managed code can
 * drive the storage library through opaque IntPtr handles. The handles form a chain visible in the
 * signatures: O3EInit or O3EInitLibrary yields the library handle, O3EInitSession turns it into a
 * session, the session opens or creates storage groups and the current user, a storage group opens
 * or adds devices, and a device opens files, snapshot files and change sets. Each handle is
 * produced through an out parameter (ref for O3EInitLibrary) and is usually passed back as the
 * last argument of later calls. Most functions return an int status, the plain close functions
 * return void, and strings mostly cross the boundary through the Utf8Marshaler and
 * Utf8ArrayMarshaler custom marshalers.
 */
namespace Replay.Common.O3E.Phantom.Native.FileSystem
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Replay.Common.O3E.Phantom.Contracts;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
    using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// This class wraps all native C++ code from the libo3e.native.FileSystem API and makes it available to the .NET solution.
    /// </summary>
    /// <remarks>
    /// Snapshot (activation-related) functions were taken from header o3fs_snapshot_api.h
    /// </remarks>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1060:MovePInvokesToNativeMethodsClass",
        Justification = "We did our own thing on this one too.")]
    internal static class NativeMethods
    {
        /// <summary>
        /// Every DllImport below names this constant, so changing it retargets all entry points at
        /// once; it has to stay a const because attribute arguments must be compile-time constants.
        /// </summary>
        public const string O3ENativeDllName = "libo3e.native";

        // O3E internal method to init the library. For internal use only.
        // Note: the "In" labels are for parameters without blittable & reference equality. These labels prevent the CLR from copying/destroying objects in a useless way.
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EInit( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string dllPath, out IntPtr o3e, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string serverName, int portNum, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string userName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string password );

        // O3E internal method to init the library. For internal use only.
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EInitLibrary(int apiVersion, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string dllPath, ref IntPtr o3e);

        // O3E Version information
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EGetVersion( out ApiVersion apiVersion, IntPtr o3e );

        // Configure O3E - static info (moved from userland DLL)
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EConfigure( uint numCpus, ulong memorySize, O3EDedupeModes dedupeMode, IntPtr o3e );

        // Gets Volume version info
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EGetVersionInfo( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string serverName, int portNum, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string userName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string password, [MarshalAs(UnmanagedType.LPStruct)] out VersionInfo versionInfo, IntPtr o3e );

        // Gets Plugin version info
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EGetPluginVersionInfo( [MarshalAs(UnmanagedType.LPStruct)] out VersionInfo versionInfo, IntPtr o3e );

        // (old) form of API required userName/password -- modified to have same param list as new API
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EInitSession( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string serverName, int ostPort, int o3eRemotePort, int ostReplicationPort, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string userName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string password, out IntPtr session, IntPtr o3e );

        // O3E internal method to terminate the library. For internal use only.
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3ETerminate( IntPtr o3e );

        // O3E internal method to terminate the library. For internal use only.
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3ETerminateLibrary();


        // O3E Server status
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int O3EGetServerStatus( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string serverName, int portNum, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string userName, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string password, [MarshalAs(UnmanagedType.LPStruct)] out ServerStatus serverStatus, IntPtr o3e );

        // Register the logger callback.
        [DllImport( O3ENativeDllName, CharSet = CharSet.Ansi, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern void RegisterLoggerCallback( LoggerCallback callback );

        /// <summary>
        /// Signature of the managed method handed to RegisterLoggerCallback. The native side holds
        /// only a function pointer, which does not keep the delegate alive, so the caller must keep
        /// its delegate instance referenced for as long as the library may log; otherwise the
        /// garbage collector can reclaim it and a later log call lands on freed memory. messageType
        /// arrives as its underlying int and is read through the MessageType values declared at the
        /// end of this class.
        /// </summary>
        public delegate void LoggerCallback( string message, MessageType messageType );

        // Device operations
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceOpenSnapshotFileByPath( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string path, ref Guid volumeId, int imageType, int mode, ulong size, ulong blockSize, IntPtr device, out IntPtr snapshotFile );

        /// <summary>
        /// Same contract as DeviceOpenSnapshotFileByPath, but the snapshot file is addressed by its
        /// scid instead of a path. volumeId is passed by ref, so native code receives a pointer to
        /// the caller's Guid, and any write it makes there is visible to the caller afterwards. The
        /// returned snapshotFile handle is later released with SnapshotFileClose.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceOpenSnapshotFileByScid( ulong scid, ref Guid volumeId, int imageType, int mode, ulong size, ulong blockSize, IntPtr device, out IntPtr snapshotFile );

        /// <summary>
        /// Unlike the other path-taking imports, path here is a plain string marshaled with
        /// CharSet.Ansi rather than through Utf8Marshaler. With BestFitMapping off and
        /// ThrowOnUnmappableChar on, a character with no ANSI mapping throws an exception instead
        /// of being silently replaced. scid is ref, so whatever value the caller holds is passed in
        /// as well; initialise it before the call.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Ansi, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DevicePathToScid( [In] string path, ref ulong scid, IntPtr device );

        // SnapshotFileApi
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileSize( out ulong size, IntPtr snapshotFile );

        /// <summary>
        /// buffer is a raw IntPtr, so the marshaler neither allocates nor pins anything. The caller
        /// must supply unmanaged or pinned memory of at least len bytes that stays fixed for the
        /// whole call. count reports how many bytes were transferred, and callers rely on it rather
        /// than on len to know how much of the buffer was filled.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileReadWithPriority( ulong offset, ulong len, IntPtr buffer, out ulong count, int priority, int readAhead, IntPtr file );

        /// <summary>
        /// Mirror of SnapshotFileReadWithPriority for writes: the buffer must hold len valid bytes
        /// at a fixed address for the duration of the call, and count reports how many of them were
        /// written.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileWrite( ulong offset, ulong len, IntPtr buffer, out ulong count, IntPtr snapshotFile );

        /// <summary>
        /// The flush takes a delegate plus an opaque callbackArg. As with every callback parameter
        /// in this class, the delegate must stay referenced by managed code until native code can
        /// no longer invoke it, or the collected delegate leaves a dangling function pointer.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileFlush( IntPtr snapshotFile, StorageLayerApiTypes.RofsStorageFlushCallback callback, IntPtr callbackArg );

        /// <summary>
        /// Returns void, so a failed close cannot be observed here. The snapshotFile handle must
        /// not be used again after this call.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern void SnapshotFileClose( IntPtr snapshotFile );

        /// <summary>
        /// Reads back the scid of an already open snapshot file, the same identifier
        /// DeviceOpenSnapshotFileByScid accepts.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileGetScid( out ulong scid, IntPtr snapshotFile );

        /// <summary>
        /// Sets the parent, child and base scids on an open snapshot file. It has no writable scid
        /// parameter; that value can only be read back through SnapshotFileGetLinkage.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileSetLinkage( ulong parentScid, ulong childScid, ulong baseScid, IntPtr snapshotFile );

        /// <summary>
        /// Returns the three linkage scids that SnapshotFileSetLinkage writes plus a fourth,
        /// writableScid, that the setter does not accept.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SnapshotFileGetLinkage( out ulong parentScid, out ulong childScid, out ulong baseScid, out ulong writableScid, IntPtr snapshotFile );
        
        // Device Snapshot operations
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceCreateSnapshotFileAfterRollback( ref Guid volumeId, ulong rollbackScid, [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string path, StorageLayerApiTypes.RofsStorageRollbackCallback callback, IntPtr callbackArg, IntPtr device, out IntPtr snapshotFile );

        /// <summary>
        /// Removes the snapshot files of one volume between startScid and endScid through the
        /// device handle. Progress or completion goes through an expire callback whose delegate
        /// must stay alive while native code may still call it.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceDeleteSnapshotFiles( ref Guid volumeId, ulong startScid, ulong endScid, StorageLayerApiTypes.RofsStorageExpireCallback callback, IntPtr callbackArg, IntPtr device );

        // Snapshot Linkage operations
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceSetSnapshotLinkage( ulong scid, ref Guid volumeId, ulong parentScid, ulong childScid, ulong baseScid, IntPtr device );

        /// <summary>
        /// Device-level counterpart of SnapshotFileGetLinkage: the snapshot is addressed by scid
        /// and volumeId, so no snapshot file handle has to be opened first.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceGetSnapshotLinkage( ulong scid, ref Guid volumeId, out ulong parentScid, out ulong childScid, out ulong baseScid, out ulong writableScid, IntPtr device );

        // Change Sets
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int DeviceOpenChangeSet( ref Guid volumeId, ulong startScid, ulong endScid, int flags, IntPtr device, out IntPtr changeSet );

        /// <summary>
        /// Hands back a native pointer to the change records and their count. The memory belongs to
        /// the library; it is released with ChangeSetFreeChangesMemory and not with
        /// Marshal.FreeHGlobal or similar.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int ChangeSetGetChanges( out IntPtr changes, out ulong changeCount, IntPtr changeSet );

        /// <summary>
        /// Takes the change set handle as well as the changes pointer, so it must run while that
        /// handle is still open, that is before ChangeSetClose.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern void ChangeSetFreeChangesMemory( IntPtr changes, IntPtr changeSet );

        /// <summary>
        /// Void close for a handle from DeviceOpenChangeSet; any changes pointer obtained from it
        /// is released first through ChangeSetFreeChangesMemory.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern void ChangeSetClose( IntPtr changeSet );

        // Session
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SessionGetStorageGroups(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8ArrayMarshaler")] out string[] entries,
            out uint size,
            IntPtr session );

        /// <summary>
        /// config is passed [In] as LPStruct, so native code reads it but changes it makes are not
        /// copied back into the managed object. On success storageGroup receives a new handle that
        /// is later released with StorageGroupClose.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SessionCreateStorageGroup( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string storageGroupName, [In, MarshalAs(UnmanagedType.LPStruct)] StorageGroupConfiguration config, out IntPtr storageGroup, IntPtr session );

        /// <summary>
        /// Opens an existing storage group by name on the session; the resulting handle feeds the
        /// StorageGroup* calls and StorageGroupOpenDevice.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SessionOpenStorageGroup( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string storageGroupName, out IntPtr storageGroup, IntPtr session );

        /// <summary>
        /// Void close for the session handle from O3EInitSession. Storage groups and users opened
        /// through the session are separate handles with their own close or release calls.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern void SessionClose( IntPtr session );

        /// <summary>
        /// Produces the user handle consumed by every UserManagement* import below.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SessionOpenCurrentUser( out IntPtr user, IntPtr session );

        /// <summary>
        /// The out parameter is named start, but it receives the ServerStats filled by the native
        /// call.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SessionGetServerStats( [MarshalAs(UnmanagedType.LPStruct)] out ServerStats start, IntPtr session );

        /// <summary>
        /// Like SessionGetServerStats, a one-shot query whose out value is a snapshot taken at call
        /// time.
        /// </summary>
        [DllImport(O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false)]
        public static extern int SessionGetSessionStatus( [MarshalAs(UnmanagedType.LPStruct)] out SessionStatus start, IntPtr session );

        // User management.
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, BestFitMapping = false )]
        public static extern int UserManagementGetName( [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] out string userName, IntPtr user );

        /// <summary>
        /// Lists user names through Utf8ArrayMarshaler; size carries the entry count reported by
        /// the native side. Unlike most imports here, the UserManagement ones do not set
        /// ThrowOnUnmappableChar.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, BestFitMapping = false )]
        public static extern int UserManagementGetUsers(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8ArrayMarshaler")] out string[] entries,
            out uint size,
            IntPtr user );

        /// <summary>
        /// Creates a user from name and password, both passed through Utf8Marshaler, acting through
        /// the user handle obtained from SessionOpenCurrentUser.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, BestFitMapping = false )]
        public static extern int UserManagementAdd( [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )] string name,
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )] string password,
                IntPtr user );

        /// <summary>
        /// Changes a password through the user handle; the new value goes out through Utf8Marshaler
        /// like the other string inputs.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, BestFitMapping = false )]
        public static extern int UserManagementSetPassword( [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )] string newPassword, IntPtr user );

        /// <summary>
        /// Deletes the named user through the same user handle used by UserManagementAdd.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, BestFitMapping = false )]
        public static extern int UserManagementRemove( [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )] string name, IntPtr user );

        // Storage group manipulation
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupGetName( [MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )] out string deviceName, IntPtr storageGroup );

        /// <summary>
        /// Query on an open storage group; as with the other stats calls, the int return must be
        /// checked before the out value is trusted.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupGetStats( [MarshalAs( UnmanagedType.LPStruct )] out StorageGroupStats start, IntPtr storageGroup );

        /// <summary>
        /// Paired with StorageGroupSetConfig: a read-modify-write goes Get, change the managed
        /// object, then Set.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupGetConfig( [MarshalAs( UnmanagedType.LPStruct )] out StorageGroupConfiguration configuration, IntPtr storageGroup );

        /// <summary>
        /// configuration is [In] only, so the native side reads it and nothing flows back into the
        /// managed object.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupSetConfig( [In, MarshalAs(UnmanagedType.LPStruct)] StorageGroupConfiguration configuration, IntPtr storageGroup );

        /// <summary>
        /// Returns the device names of the group; each name can be passed to StorageGroupOpenDevice
        /// or StorageGroupRemoveDevice.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupGetDevices(
            [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8ArrayMarshaler")] out string[] devices,
            out uint size,
            IntPtr storageGroup );

        /// <summary>
        /// Reports cleaner statistics for the group, a companion to
        /// StorageGroupStartCleanerCommand.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupGetCleanerStats( [MarshalAs(UnmanagedType.LPStruct)] out CleanerStats stats, IntPtr storageGroup );

        /// <summary>
        /// Opens an existing device by name and yields the device handle used by every Device*
        /// import; release it with DeviceClose.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupOpenDevice( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string deviceName, out IntPtr device, IntPtr storageGroup );

        /// <summary>
        /// Same out handle shape as StorageGroupOpenDevice, so the caller owns the returned device
        /// handle and closes it with DeviceClose.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupAddDevice( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string deviceName, out IntPtr device, IntPtr storageGroup );

        /// <summary>
        /// Takes only a name and returns no handle, so no DeviceClose is involved here.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupRemoveDevice( [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")] string deviceName, IntPtr storageGroup );

        /// <summary>
        /// cleanerActions is a CleanerAction value marshaled as its underlying integer.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupStartCleanerCommand( CleanerAction cleanerActions, IntPtr storageGroup );

        /// <summary>
        /// Returns a status and takes only the group handle.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern int StorageGroupDelete( IntPtr storageGroup );

        /// <summary>
        /// Void close for handles from SessionCreateStorageGroup or SessionOpenStorageGroup; the
        /// handle is not to be used after this.
        /// </summary>
        [DllImport( O3ENativeDllName, CharSet = CharSet.Auto, ThrowOnUnmappableChar = true, BestFitMapping = false )]
        public static extern void StorageGroupClose( IntPtr storageGroup );

        // file replication
        [DllImport(
                O3ENativeDllName,
                CharSet = CharSet.Auto,
                ThrowOnUnmappableChar = true,
                BestFitMapping = false )]
        public static extern int FileReplicatorStart(
                IntPtr source,
                IntPtr target,
                UInt64 sourceOffset,
                UInt64 targetOffset,
                UInt64 length,
                ReplicationCallback replicationCallback,
                IntPtr args,
                out IntPtr fileReplicator,
                IntPtr api );

        /// <summary>
        /// Identical parameter list to FileReplicatorStart and also yields a fileReplicator handle.
        /// The ReplicationCallback delegate must outlive every native invocation of it, and source
        /// and target are raw handles that must stay open while replication can use them.
        /// </summary>
        [DllImport(
                O3ENativeDllName,
                CharSet = CharSet.Auto,
                ThrowOnUnmappableChar = true,
                BestFitMapping = false )]
        public static extern int FileReplicatorIncludeFile(
                IntPtr source,
                IntPtr target,
                UInt64 sourceOffset,
                UInt64 targetOffset,
                UInt64 length,
                ReplicationCallback replicationCallback,
                IntPtr args,
                out IntPtr fileReplicator,
                IntPtr api );

        /// <summary>
        /// Polls the replicator state; together with FileReplicatorCopiedBytesCount it lets a
        /// caller track a running replication without a callback.
        /// </summary>
        [DllImport(
                O3ENativeDllName,
                CharSet = CharSet.Auto,
                ThrowOnUnmappableChar = true,
                BestFitMapping = false )]
        public static extern int FileReplicatorGetState(
                out ReplicationState state,
                IntPtr fileReplicator );

        /// <summary>
        /// Progress counter in bytes. For example, with length 1,000,000 passed to
        /// FileReplicatorStart, a reading of 250,000 means a quarter of the requested range has
        /// been copied so far.
        /// </summary>
        [DllImport(
                O3ENativeDllName,
                CharSet = CharSet.Auto,
                ThrowOnUnmappableChar = true,
                BestFitMapping = false )]
        public static extern int FileReplicatorCopiedBytesCount(
                out UInt64 bytesCount,
                IntPtr fileReplicator );

        /// <summary>
        /// Takes only the handle and returns a status; the caller can follow up with
        /// FileReplicatorGetState, and FileReplicatorClose still has to be called to release the
        /// handle.
        /// </summary>
        [DllImport(
                O3ENativeDllName,
                CharSet = CharSet.Auto,
                ThrowOnUnmappableChar = true,
                BestFitMapping = false )]
        public static extern int FileReplicatorRequestStop(
                IntPtr fileReplicator );

        /// <summary>
        /// Void close for the replicator handle from FileReplicatorStart or
        /// FileReplicatorIncludeFile.
        /// </summary>
        [DllImport(
                O3ENativeDllName,
                CharSet = CharSet.Auto,
                ThrowOnUnmappableChar = true,
                BestFitMapping = false )]
        public static extern void FileReplicatorClose(
                IntPtr fileReplicator );

        // File Info -- files are NOT devices
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern int FileSize( out ulong size, IntPtr file );

        /// <summary>
        /// Plain-file version of SnapshotFileReadWithPriority with the same buffer rules: the
        /// memory at buffer must be unmanaged or pinned, at least len bytes, and count tells how
        /// much was read.
        /// </summary>
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern int FileReadWithPriority( ulong offset, ulong len, IntPtr buffer, out ulong count, int priority, int readAhead, IntPtr file );

        /// <summary>
        /// Same pinning rule as FileReadWithPriority; count reports the bytes actually written.
        /// </summary>
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern int FileWrite( ulong offset, ulong len, IntPtr buffer, out ulong count, IntPtr file );

        /// <summary>
        /// Unlike SnapshotFileFlush, this takes no callback, so only the returned status reports
        /// the outcome.
        /// </summary>
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern int FileFlush( IntPtr file );

        /// <summary>
        /// Sets the file length to newSize through the open file handle.
        /// </summary>
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern int FileTruncate( ulong newSize, IntPtr file );

        /// <summary>
        /// Alternative to FileClose that returns a status and fills DedupeStats for the file; use
        /// one of the two for a given handle, not both.
        /// </summary>
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern int FileCloseAndReportDedupeStats( [MarshalAs(UnmanagedType.LPStruct)] out DedupeStats dedupeStats, IntPtr file );

        /// <summary>
        /// Void close for a file handle from DeviceOpenFile; no failure is reported.
        /// </summary>
        [DllImport(
              O3ENativeDllName,
              CharSet = CharSet.Auto,
              ThrowOnUnmappableChar = true,
              BestFitMapping = false )]
        public static extern void FileClose( IntPtr file );

        // Device operations
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetAttributes(
               [MarshalAs( UnmanagedType.LPStruct )] out DeviceAttributes attr,
                IntPtr device );

        /// <summary>
        /// Returns the device name through Utf8Marshaler as an out string, so the custom marshaler
        /// builds the managed string from the native result.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetName(
                [MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                out string deviceName,
                IntPtr device );

        /// <summary>
        /// Device statistics as an LPStruct out value; check the int return before using it.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetStats(
               [MarshalAs( UnmanagedType.LPStruct )] out DeviceStats stats,
                IntPtr device );

        /// <summary>
        /// Fetches the device's last error text through Utf8Marshaler.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetLastError(
                [MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")]
                out string lastError,
                IntPtr device );

        /// <summary>
        /// Creates a directory at path on the device; the status is the only result.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceMakeDirectory(
               [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path, IntPtr device );

        /// <summary>
        /// Counterpart of DeviceMakeDirectory. DeviceRemoveNonEmptyDirectory below handles
        /// directories that still hold files.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceRemoveDirectory(
               [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path, IntPtr device );

        /// <summary>
        /// Remove non empty directory and return the number of file deleted
        /// </summary>
        [DllImport(
            O3ENativeDllName,
            CharSet = CharSet.Auto,
            ThrowOnUnmappableChar = true,
            BestFitMapping = false)]
        public static extern int DeviceRemoveNonEmptyDirectory(
            [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")]
            string path, out uint filesDeletedCount, IntPtr device);

        /// <summary>
        /// The int return is the call status, while result carries the answer to the access check
        /// for the given AccessModes. Callers need both: a success status with a negative result is
        /// not the same as a failed call.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceIsAccessible(
               [MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path,
                AccessModes mode,
                out int result,
                IntPtr device );

        /// <summary>
        /// Looks up a single path and fills one DirectoryEntry, whereas DeviceGetDirectoryEntries
        /// returns only names for a whole directory.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetPathEntry(
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path,
               [MarshalAs( UnmanagedType.LPStruct )] out DirectoryEntry entry,
                IntPtr device );

        /// <summary>
        /// Returns the names under path through Utf8ArrayMarshaler, with size carrying the count;
        /// per-entry details come from DeviceGetPathEntry.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetDirectoryEntries(
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path,
                [MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8ArrayMarshaler" )]
                out string[] entries,
                out uint size,
                IntPtr device );

        /// <summary>
        /// Visits the entries of a directory through a DirectoryScanAction delegate instead of
        /// returning an array. The delegate must stay referenced at least until this call returns.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceForEachFileInDirectory(
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path,
                DirectoryScanAction action,
                IntPtr device );

        /// <summary>
        /// Same shape as DeviceForEachFileInDirectory but driven by the DirectoryScanActionV2
        /// delegate type.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceForEachFileInDirectoryV2(
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path,
                DirectoryScanActionV2 action,
                IntPtr device );

        /// <summary>
        /// mode is a plain int here. The resulting file handle is used by the File* imports and
        /// released by FileClose or FileCloseAndReportDedupeStats.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceOpenFile(
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path, int mode, out IntPtr file, IntPtr device );

        /// <summary>
        /// Gets a file size by path without opening a handle. The out parameter is named file but
        /// holds the size.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceGetFileSize(
                [In, MarshalAs( UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler" )]
                string path, out ulong file, IntPtr device );

        /// <remarks>
        /// Note that under the hood, this actually sets a "to be renamed"-attribute in RoFS, rather than actually renaming the file.
        /// This means that the target remains hidden until the change set is activated.
        /// </remarks>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceRenameFile(
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")]
                string oldPath,
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")]
                string newPath,
                IntPtr device );

        /// <summary>
        /// Removes the file at path through the device handle.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern int DeviceUnlink(
                [In, MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "Replay.Common.O3E.Phantom.Native.FileSystem.Utf8Marshaler")]
                string path,
                IntPtr device );

        /// <summary>
        /// Void close for a device handle. Files, snapshot files and change sets opened through it
        /// are separate handles with their own close calls.
        /// </summary>
        [DllImport(
               O3ENativeDllName,
               CharSet = CharSet.Auto,
               ThrowOnUnmappableChar = true,
               BestFitMapping = false )]
        public static extern void DeviceClose( IntPtr device );

        //
        // common enums + aliases + structs
        //
        public enum MessageType
        {
            /// <summary>
            /// The enum marshals as its underlying int, so these explicit numbers are what the
            /// native logger passes to LoggerCallback. Renumbering them would make incoming
            /// messages map to the wrong level.
            /// </summary>
            Debug = 0,
            Info = 1,
            Warn = 2,
            Error = 3,
            Fatal = 4,
            /// <summary>
            /// Trace is numerically last, after Fatal, so the numbers do not follow severity. A
            /// filter such as messageType &gt;= MessageType.Warn would also pass Trace (5) along
            /// with Warn (2), Error (3) and Fatal (4).
            /// </summary>
            Trace = 5,
        }
    }
}
