/*
 * Declares the P/Invoke entry points of the native file-system library used by Device, File and
 * FileReplicator. Every import uses the Cdecl convention, and all except the two void close
 * functions return an O3ECallResult. Devices, files, change sets and replicators travel as IntPtr
 * handles, Guid arguments go by ref so native code receives a pointer, and enums are widened to
 * int where the signature takes an int.
 */
using System;
using System.Runtime.InteropServices;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using Replay.Common.O3E.Phantom.Contracts.Internal;

namespace Replay.Common.O3E.Phantom.Native
{
	namespace FileSystem
	{
		/// <summary>
		/// Class holding all external methods pointing to the native C library.
		/// </summary>
		internal static class NativeMethods
		{
			/// <summary>
			/// Every import below names this library, so all of them resolve against the same
			/// native module.
			/// </summary>
			private const string AdaptationLayerImportLib = "o3E_Native.so";

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetAttributes(out DeviceAttributes attributes, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetLastError(out string lastError, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetName(out string name, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetStats(out DeviceStats deviceStats, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceMakeDirectory(string path, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceRemoveDirectory(string path, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceRemoveNonEmptyDirectory(string path, out uint filesAndDirectoriesDeleted, IntPtr device);

			/// <summary>
			/// Accessibility comes back as an int; Device.IsAccessible turns any nonzero value into
			/// true.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceIsAccessible(string path, AccessModes mode, out int isAccessible, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetPathEntry(string path, out DirectoryEntry entry, IntPtr device);

			/// <summary>
			/// Returns both an array of names and a count; Device.DirectoryEntries uses only the
			/// array.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetDirectoryEntries(string path, out string[] entries,
				out uint numEntries, IntPtr device);

			/// <summary>
			/// The delegate is called back from native code during this call, once for each entry
			/// found.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceForEachFileInDirectory(string path, DirectoryScanAction callback,
				IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceForEachFileInDirectoryV2(string path, DirectoryScanActionV2 callback,
				IntPtr device);

			/// <summary>
			/// mode carries the OpenModes flags cast to int.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceOpenFile(string path, int mode, out IntPtr handle, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceOpenSnapshotFileByPath(string path, ref Guid storageId, int imageType,
				int mode, ulong size, ulong blockSize, IntPtr device, out IntPtr handle);

			/// <summary>
			/// Managed method, not an import: Device calls this name and it forwards every argument
			/// unchanged to the V2 export below.
			/// </summary>
			public static O3ECallResult DeviceOpenSnapshotFileByScid(ulong scid, ref Guid storageId, int imageType, int mode,
				ulong size, ulong blockSize, IntPtr device, out IntPtr handle)
			{
				return DeviceOpenSnapshotFileByScidV2(scid, ref storageId, imageType, mode, size, blockSize, device, out handle);
			}

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceOpenSnapshotFileByScidV2(ulong scid, ref Guid storageId, int imageType, int mode,
				ulong size, ulong blockSize, IntPtr device, out IntPtr handle);

			/// <summary>
			/// Argument order differs from Device.CreateSnapshotFileAfterRollback: storage id and
			/// rollback scid come first, the path third, and the out handle last.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceCreateSnapshotFileAfterRollback(ref Guid storageId, 
				ulong rollbackScid, string path, StorageLayerApiTypes.RofsStorageRollbackCallback callback, 
				IntPtr callbackArg, IntPtr device, out IntPtr handle);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceSetSnapshotLinkage(ulong scid, ref Guid storageId,
			ulong parentScid,
			ulong childScid,
			ulong baseScid,
			IntPtr device);

			/// <summary>
			/// Writes four scids back in this order: parent, child, base and writable.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetSnapshotLinkage(ulong scid, ref Guid storageId,
			out ulong parentLocalScid, 
			out ulong childLocalScid, 
			out ulong baseLocalScid, 
			out ulong writableLocalScid, 
			IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceDeleteSnapshotFiles(ref Guid storageId,
				 ulong startScid, ulong endScid, StorageLayerApiTypes.RofsStorageExpireCallback callback, IntPtr callbackArg, IntPtr device);

			/// <summary>
			/// scid is in/out by ref, so native code can read the caller's value as well as
			/// overwrite it.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DevicePathToScid(string path, ref ulong scid, 
				IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceOpenChangeSet(ref Guid storageId, ulong start, ulong end, int flags,
				IntPtr device, out IntPtr handle);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceGetFileSize(string path, out ulong fileSize, IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceRenameFile(string oldPath, string newPath,
				IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult DeviceUnlink(string path, IntPtr device);

			/// <summary>
			/// Returns nothing, so Device.Dispose cannot learn whether the close succeeded.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern void DeviceClose(IntPtr device);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileSize(out ulong size, IntPtr file);

			/// <summary>
			/// priority and readAhead are ReadPriority and ReadAheadConf values cast to int.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReadWithPriority(ulong offset, ulong length, IntPtr buffer,
				out ulong readLength, int priority, int readAhead, IntPtr file);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileWrite(ulong offset, ulong length, IntPtr buffer,
				out ulong writeLength, IntPtr file);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileTruncate(ulong size, IntPtr file);

			/// <summary>
			/// Closes the file as well as reporting statistics; File clears its handle before
			/// calling this, so FileClose is never called afterwards for the same handle.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileCloseAndReportDedupeStats(out DedupeStats stats, IntPtr file);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileFlush(IntPtr file);

			/// <summary>
			/// Void like DeviceClose; File.CloseInternal calls it only for a nonzero handle.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern void FileClose(IntPtr file);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReplicatorGetState(out ReplicationState state,
				IntPtr fileReplicator);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReplicatorCopiedBytesCount(out ulong copiedBytes,
				IntPtr fileReplicator);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReplicatorRequestStop(IntPtr fileReplicator);

			/// <summary>
			/// Same signature as FileReplicatorStart; the two differ only in the native entry point
			/// they reach.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReplicatorIncludeFile(IntPtr from, IntPtr into,
				UInt64 sourceOffset, UInt64 targetOffset, ulong writeLength,
				ReplicationCallback replicationCallback, IntPtr replicationCallbackArgs,
				out IntPtr replicator, IntPtr api);

			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReplicatorStart(IntPtr from, IntPtr into,
				ulong sourceOffset, ulong targetOffset, ulong writeLength,
				ReplicationCallback replicationCallback, IntPtr replicationCallbackArgs,
				out IntPtr replicator, IntPtr api);

			/// <summary>
			/// Releases the native replicator; FileReplicator.Dispose calls it only for a nonzero
			/// handle.
			/// </summary>
			[DllImport(AdaptationLayerImportLib, CallingConvention = CallingConvention.Cdecl)]
			public static extern O3ECallResult FileReplicatorClose(IntPtr fileReplicator);
		}
	}
}
