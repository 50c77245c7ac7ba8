/*
 * Wraps the native libbsctl library through P/Invoke so managed callers can attach block devices,
 * drive the snapshot lifecycle, manage change-log, data and metadata storage, read changed blocks
 * into a bitmap, map a file's clusters and run an instant rollback. Every native call gets the
 * address of a pinned, zero-initialised BsctlError box; after a nonzero status or a null pointer
 * the box is unboxed and its code and message are logged. Functions that return pointers are
 * decoded by fixed byte offsets from the packed structs below and always released with the
 * matching free call in a finally block. The only state shared between calls is the cached API
 * version, which decides which snapshot-start signature is used.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Collections;


namespace Replay.Common.Implementation.Drivers
{
    using System.Diagnostics.CodeAnalysis;
    using Replay.Common.Contracts.Win32Api;
    using Replay.Common.Implementation.Utilities;
    using Replay.Logging;

    [SuppressMessage("ReSharper", "PossibleNullReferenceException", Justification = "SharpDevelop refactoring")]

    /// <summary>
    /// FileIO interop to Linux driver.
    /// </summary>
    public class BsCtlLib : IBsCtl
    {

        /// <summary>
        /// Error record whose address is passed as the last argument of the native calls and read
        /// back afterwards. Pack = 1 puts Code at offset 0 and the 256-byte Message buffer straight
        /// after it, 260 bytes in all. Callers box a default instance, so Code reads 0 unless the
        /// library writes to it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private unsafe struct BsctlError
        {
            public int Code;

            /// <summary>
            /// LogBsctlError reads this buffer as zero-terminated byte text, and bsctlErrorMaxSize
            /// sets its length.
            /// </summary>
            public fixed sbyte Message[bsctlErrorMaxSize];

#pragma warning disable 0169
            private BsctlError(int code = 0)
            {
                Code = code;
            }
#pragma warning restore 0169
        }

        /// <summary>
        /// Single-bit masks tested against BsctlDeviceInfo.Flags. Each masked test becomes one
        /// BlockSnapDevice boolean in the order dirty, change log, data store, metadata store,
        /// incremental. For example, Flags 0x6 gives false, true, true, false, false.
        /// </summary>
        private enum BlkSnapFlags
        {
            Dirty = 0x1,
            ChangeLog = 0x2,
            DataStore = 0x4,
            MetadataStore = 0x8,
            IncrementalSnap = 0x10
        }

        /// <summary>
        /// Passed only to the API 4 form of snapshot start. The older form takes no flags, so the
        /// incremental choice is dropped there.
        /// </summary>
        private enum BsctlSnapshotStartFlags
        {
            Default = 0x0,
            Incremental = 0x1,
        }

        /// <summary>
        /// One device record: four 128-byte name buffers followed by a 4-byte flag word. Under Pack
        /// = 1, sizeof is 4 * 128 + 4 = 516, and that size is the stride GetAttachedDevices uses to
        /// step between records.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private unsafe struct BsctlDeviceInfo
        {
            public fixed sbyte Name[bsctlNameSize];
            public fixed sbyte DeviceName[bsctlNameSize];
            public fixed sbyte SnapshotName[bsctlNameSize];
            public fixed sbyte LinkName[bsctlNameSize];
            /// <summary>
            /// Bit set decoded with the BlkSnapFlags masks.
            /// </summary>
            public uint Flags;
        }

        /// <summary>
        /// Header of the device list. GetAttachedDevices reads only Count through this struct and
        /// takes the records themselves from offset 1 onward.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private struct BsctlDeviceList
        {
            /// <summary>
            /// One byte under Pack = 1, which is why the first record is read at offset 1 and why
            /// at most 255 records can be listed.
            /// </summary>
            public Byte Count;
            public IntPtr Devices;
        }

        /// <summary>
        /// Header of a change log. GetChangedBlocksForSnapshot reads extents packed after it, and
        /// StartInstantRollback builds the same shape in a managed buffer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private struct BsctlChlog
        {
            /// <summary>
            /// Eight bytes, so the first extent is found at offset 8.
            /// </summary>
            public ulong Count;
            public IntPtr Extents;
        }

        /// <summary>
        /// One change-log extent, 8 + 4 = 12 bytes under Pack = 1. Start is used as a sector index.
        /// When a log is read, Length is multiplied by the number of sectors per 4096-byte unit.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private struct BsctlChlogExtent
        {
            public ulong Start;
            public uint Length;
        }

        /// <summary>
        /// Header of a file map. The 8-byte Count is followed in memory by 16-byte BsctlFMapExtent
        /// records, which GetFileMap reads from offset 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private struct BsctlFMap
        {
            public ulong Count;
            public IntPtr Extents;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
        private struct BsctlFMapExtent
        {
            public ulong Start;
            public ulong Length;
        }

        /// <summary>
        /// Fills the caller's buffer with the library version text, and the size argument tells the
        /// library how many characters the buffer holds. GetBlockSnapVersion treats any nonzero
        /// return as failure.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_version")]
        private static extern int _bsctl_version([In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder version, UIntPtr versionSize);

        /// <summary>
        /// Called with a null error pointer, so no error record is available and the return value
        /// itself is used as the version.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_api_version")]
        private static extern int _bsctl_api_version(IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_attach")]
        private static extern int _bsctl_attach([MarshalAs(UnmanagedType.LPStr)] string devicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_detach")]
        private static extern int _bsctl_detach([MarshalAs(UnmanagedType.LPStr)] string devicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_device_list_get")]
        private static extern IntPtr _bsctl_device_list_get(IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_device_list_free")]
        private static extern void _bsctl_device_list_free(IntPtr deviceList);

        [DllImport("libbsctl", EntryPoint = "bsctl_device_info_get")]
        private static extern IntPtr _bsctl_device_info_get([MarshalAs(UnmanagedType.LPStr)] string devicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_device_info_free")]
        private static extern void _bsctl_device_info_free(IntPtr deviceInfo);

        /// <summary>
        /// Two managed signatures bound to the same native entry point. StartSnapshot uses this
        /// flagless form when the cached version is below DriverConstants.BsctlApiVersion4 and the
        /// flag-taking form otherwise, so the choice must follow the version of the loaded library.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_snapshot_start")]
        private static extern int _bsctl_snapshot_start([MarshalAs(UnmanagedType.LPStr)] string devicePath, [In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder snapshotDevice, IntPtr error);
        [DllImport("libbsctl", EntryPoint = "bsctl_snapshot_start")]
        private static extern int _bsctl_snapshot_startApi4([MarshalAs(UnmanagedType.LPStr)] string devicePath, [In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder snapshotDevice, int flags, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_snapshot_complete")]
        private static extern int _bsctl_snapshot_complete([MarshalAs(UnmanagedType.LPStr)] string devicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_snapshot_cancel")]
        private static extern int _bsctl_snapshot_cancel([MarshalAs(UnmanagedType.LPStr)] string devicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_snapshot_get")]
        private static extern int _bsctl_snapshot_get([MarshalAs(UnmanagedType.LPStr)] string devicePath, [In, Out, MarshalAs(UnmanagedType.LPStr)] StringBuilder snapshotDevice, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_chlog_create")]
        private static extern int _bsctl_chlog_create([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_chlog_reset")]
        private static extern int _bsctl_chlog_reset([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_chlog_check")]
        private static extern int _bsctl_chlog_check([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_chlog_map")]
        private static extern int _bsctl_chlog_map([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        /// <summary>
        /// Returns a change-log buffer or null. Callers read the error record on null and pass
        /// every non-null result to _bsctl_chlog_free.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_chlog_get")]
        private static extern IntPtr _bsctl_chlog_get([MarshalAs(UnmanagedType.LPStr)] string devicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_chlog_free")]
        private static extern void _bsctl_chlog_free(IntPtr changeLog);

        /// <summary>
        /// Takes both a byte size and a percentage. The Create wrappers pass one of them and zero
        /// for the other.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_data_create")]
        private static extern int _bsctl_data_create([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, ulong size, double percent, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_data_check")]
        private static extern int _bsctl_data_check([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, ulong size, double percent, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_data_map")]
        private static extern int _bsctl_data_map([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_data_unmap")]
        private static extern int _bsctl_data_unmap([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_metadata_map")]
        private static extern int _bsctl_metadata_map([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_metadata_update")]
        private static extern int _bsctl_metadata_update([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_metadata_unmap")]
        private static extern int _bsctl_metadata_unmap([MarshalAs(UnmanagedType.LPStr)] string mountDevicePath, IntPtr error);

        /// <summary>
        /// Returns a file map for a file on the device, or null on failure. Non-null results are
        /// released with _bsctl_aafmap_free.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_aafmap_get")]
        private static extern IntPtr _bsctl_aafmap_get([MarshalAs(UnmanagedType.LPStr)] string devicePath, [MarshalAs(UnmanagedType.LPStr)] string filePath, IntPtr error);

        [DllImport("libbsctl", EntryPoint = "bsctl_aafmap_free")]
        private static extern void _bsctl_aafmap_free(IntPtr fileMap);

        /// <summary>
        /// The change-log argument is the address of a pinned managed buffer: an 8-byte count
        /// followed by 12-byte extents.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_start_instant_rollback")]
        private static extern int _bsctl_start_instant_rollback([MarshalAs(UnmanagedType.LPStr)] string sourceDevicePath, [MarshalAs(UnmanagedType.LPStr)] string targetDevicePath, IntPtr bsctlChlog, IntPtr error);

        /// <summary>
        /// restoredBytes is the address of an 8-byte slot that is read back as the progress count
        /// after the call.
        /// </summary>
        [DllImport("libbsctl", EntryPoint = "bsctl_get_instant_rollback_status")]
        private static extern int _bsctl_get_instant_rollback_status([MarshalAs(UnmanagedType.LPStr)] string targetDevicePath, IntPtr restoredBytes, IntPtr error);



        /// <summary>
        /// Static, so every instance logs through the same logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Length of BsctlError.Message.
        /// </summary>
        private const int bsctlErrorMaxSize = 256;
        /// <summary>
        /// Length of each BsctlDeviceInfo name buffer, and of the string buffers handed to the
        /// library for the version and the snapshot device path.
        /// </summary>
        private const int bsctlNameSize = 128;

        /// <summary>
        /// Stored value of the BSCtl Api version.
        /// 
        /// A value of negative one means the core has not attempted to fetch the value from the library yet.
        /// A value of zero indicates that there the core loaded the wrong kernel driver or the driver does not support GetApiVersion.
        /// A value of greater than zero indicate the api version of the loaded driver.
        /// </summary>
        private int _bsctlApiVersion;

        /// <summary>
        /// Log API error for BsCtl.
        /// </summary>
        /// <param name="bsctlError">BsCtl error.</param>
        /// <param name="logMessage">Log message.</param>
        private unsafe void LogBsctlError(BsctlError bsctlError, string logMessage = "")
        {
            // new string(sbyte*) reads the fixed buffer up to its first zero byte as text. A
            // message the library never wrote is all zeros and gives an empty string.
            var msg = (IntPtr)bsctlError.Message == IntPtr.Zero ? string.Empty : new string(bsctlError.Message);
            // Logged at warning level only; each caller decides whether the code becomes an
            // exception or a returned status.
            _logger.Warn("{0}Error code '{1}', error message '{2}'", logMessage, bsctlError.Code, msg);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public BsCtlLib()
        {
            // -1 marks the version as not yet fetched, so the first GetApiVersion call asks the
            // library.
            _bsctlApiVersion = -1;
        }

        /// <summary>
        /// Get api version of bsctl.
        /// </summary>
        /// <returns>Api version.</returns>
        public int GetApiVersion()
        {
            // Any negative value triggers a new query. GetBlockSnapApiVersion returns -1 when the
            // library cannot be loaded and -2 on other exceptions, so those outcomes are retried
            // on every call, while 0 or a positive version is kept for the instance's lifetime. No
            // lock guards the field, so two threads may both query.
            if (_bsctlApiVersion < 0)
            {
                _bsctlApiVersion = GetBlockSnapApiVersion();
            }
            return _bsctlApiVersion;
        }

        /// <summary>
        /// Get version of library.
        /// </summary>
        /// <returns>Version.</returns>
        public string GetBlockSnapVersion()
        {
            // Pre-filling 128 zero characters gives the marshalled buffer room for the library to
            // write into, and the same count is passed as the buffer size.
            var version = new StringBuilder().Append('\0', bsctlNameSize);
            if (_bsctl_version(version, (UIntPtr)bsctlNameSize) != 0)
            {
                throw new InvalidOperationException("GetBlockSnapVersion failed to return a proper value");
            }
            return version.ToString();
        }

        /// <summary>
        /// Get api version of library.
        /// </summary>
        /// <returns>Api version.</returns>
        public int GetBlockSnapApiVersion()
        {
            // Maps failures to sentinel values instead of throwing. It returns 0 when the library
            // loads but lacks the entry point, -1 when the library cannot be loaded and -2 for any
            // other exception. It is uncached, and GetFileMap calls it directly.
            var apiVersion = 0;

            try
            {
                apiVersion = _bsctl_api_version(IntPtr.Zero);
            }
            catch (EntryPointNotFoundException ex)
            {
                _logger.WarnException(ex, "Failed to get kernel module api version");
                apiVersion = 0;
            }
            catch (DllNotFoundException ex)
            {
                _logger.ErrorException(ex, "Failed to get kernel module api version");
                apiVersion = -1;
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Failed to get kernel module api version");
                apiVersion = -2;
            }

            return apiVersion;
        }

        /// <summary>
        /// Get block snap device status.
        /// </summary>
        /// <param name="attachedDevices">List of BlockSnap devices.</param>
        /// <returns>Status.</returns>
        public unsafe BlockSnapCodes GetAttachedDevices(ref List<BlockSnapDevice> attachedDevices)
        {
            // Stays zero until the library returns a list, so finally frees only a list that was
            // obtained.
            var ptr = IntPtr.Zero;
            // Pinning gives the boxed record a fixed address while native code writes to it.
            // err.Target later unboxes a copy that holds the written values.
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            try
            {
                ptr = _bsctl_device_list_get(err.AddrOfPinnedObject());
                if (ptr == IntPtr.Zero)
                {
                    var errValue = (BsctlError)err.Target;
                    // A null list with code 0 means no devices are attached, not an error, so the
                    // caller gets an empty list and Success.
                    if (errValue.Code == 0)
                    {
                        attachedDevices = new List<BlockSnapDevice>();
                        return BlockSnapCodes.Success;
                    }

                    LogBsctlError(errValue, "Failed to get attached devices: ");
                    // On a real failure the native code is returned as the status and
                    // attachedDevices keeps whatever the caller passed in.
                    return (BlockSnapCodes)errValue.Code;
                }

                // The ref argument is replaced only here and on the empty-list path above.
                attachedDevices = new List<BlockSnapDevice>();

                BsctlDeviceList devList = (BsctlDeviceList)Marshal.PtrToStructure(ptr, typeof(BsctlDeviceList));
                for (var i = 0; i < (int)devList.Count; i++)
                {
                    // Records are read inline: record i starts at ptr + 1 + 516 * i, one byte past
                    // the Count field. For i = 2 that is offset 1033. The header's Devices pointer
                    // field is not followed.
                    BsctlDeviceInfo deviceInfo = (BsctlDeviceInfo)Marshal.PtrToStructure(IntPtr.Add(ptr, 0x1 + sizeof(BsctlDeviceInfo) * i), typeof(BsctlDeviceInfo));

                    // Each new string stops at the first zero byte of its fixed buffer. LinkName
                    // is not read.
                    var device = new BlockSnapDevice(
                        new string(deviceInfo.Name),
                        new string(deviceInfo.DeviceName),
                        (deviceInfo.Flags & (uint)BlkSnapFlags.Dirty) != 0,
                        (deviceInfo.Flags & (uint)BlkSnapFlags.ChangeLog) != 0,
                        (deviceInfo.Flags & (uint)BlkSnapFlags.DataStore) != 0,
                        (deviceInfo.Flags & (uint)BlkSnapFlags.MetadataStore) != 0,
                        (deviceInfo.Flags & (uint)BlkSnapFlags.IncrementalSnap) != 0);

                    // The snapshot device name is supplied separately, because the constructor
                    // call takes only the first two names and the flag booleans.
                    device.SetSnapshotDevice(new string(deviceInfo.SnapshotName));
                    attachedDevices.Add(device);
                }
            }
            catch (Exception e)
            {
                // Any failure while reading records surfaces as InvalidOperationException with the
                // original as its inner exception. The finally block still frees the list and the
                // error handle.
                throw new InvalidOperationException("Failed to get list of devices returned from library.", e);
            }
            finally
            {
                // Also runs on the early returns, so a list that was obtained is released on every
                // path.
                if (ptr != IntPtr.Zero)
                {
                    _bsctl_device_list_free(ptr);
                }
                err.Free();
            }

            return BlockSnapCodes.Success;
        }

        /// <summary>
        /// Get block snap device. The block snap must be attached.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <param name="device">Block snap device object.</param>
        /// <returns>Status.</returns>
        public unsafe BlockSnapCodes GetBlockSnapDevice(string devicePath, ref BlockSnapDevice device)
        {
            var ptr = IntPtr.Zero;
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            try
            {
                ptr = _bsctl_device_info_get(devicePath, err.AddrOfPinnedObject());
                // Unlike GetAttachedDevices, a null result is always treated as a failure. The
                // recorded code is logged and returned as it is, and device is left unchanged.
                if (ptr == IntPtr.Zero)
                {
                    var errValue = (BsctlError)err.Target;
                    LogBsctlError(errValue, string.Format("Failed to get block snap device '{0}': ", devicePath));
                    return (BlockSnapCodes)errValue.Code;
                }

                // Cleared before marshalling, so if reading the record throws, the caller's
                // variable ends up null rather than holding a stale device.
                device = null;

                // The info pointer addresses a single 516-byte record directly, with no header in
                // front of it.
                BsctlDeviceInfo deviceInfo = (BsctlDeviceInfo)Marshal.PtrToStructure(ptr, typeof(BsctlDeviceInfo));

                device = new BlockSnapDevice(
                    new string(deviceInfo.Name),
                    new string(deviceInfo.DeviceName),
                    (deviceInfo.Flags & (uint)BlkSnapFlags.Dirty) != 0,
                    (deviceInfo.Flags & (uint)BlkSnapFlags.ChangeLog) != 0,
                    (deviceInfo.Flags & (uint)BlkSnapFlags.DataStore) != 0,
                    (deviceInfo.Flags & (uint)BlkSnapFlags.MetadataStore) != 0,
                    (deviceInfo.Flags & (uint)BlkSnapFlags.IncrementalSnap) != 0);

                device.SetSnapshotDevice(new string(deviceInfo.SnapshotName));
            }
            catch (Exception e)
            {
                throw new InvalidOperationException("Failed to get device info returned from library.", e);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    _bsctl_device_info_free(ptr);
                }
                err.Free();
            }

            return BlockSnapCodes.Success;
        }

        /// <summary>
        /// Attach to block device.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes AttachDevice(string devicePath)
        {
            // Each plain status wrapper follows this pattern: pin a zeroed error record, make the
            // call, log the code and message only for a nonzero result, free the handle and cast
            // the raw int to BlockSnapCodes. A result of 0 is the only one left unlogged.
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            var result = _bsctl_attach(devicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to attach device '{0}': ", devicePath));
            }
            err.Free();
            // The raw int is cast even when it matches no named BlockSnapCodes member.
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Detach from block device.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes DetachDevice(string devicePath)
        {
            // Same sequence as AttachDevice: pin, call, log on nonzero, free.
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            var result = _bsctl_detach(devicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to detach device '{0}': ", devicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Starts a new snapshot.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <param name="snapshotDevicePath">Block device path.</param>
        /// <param name="isIncremental">If this is an incremental backup.</param>
        /// <returns>Device status.</returns>
        public BlockSnapCodes StartSnapshot(string devicePath, out string snapshotDevicePath, bool isIncremental = false)
        {
            // Only the API 4 call receives these flags, so isIncremental has no effect on older
            // libraries.
            int snapshotStartFlags = isIncremental ? (int)BsctlSnapshotStartFlags.Incremental : (int)BsctlSnapshotStartFlags.Default;
            // 128-character zero buffer that the library writes the snapshot device path into.
            var snapshotDevice = new StringBuilder().Append('\0', bsctlNameSize);
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            var result = BlockSnapCodes.Success;
            try
            {
                // GetApiVersion caches, so only the first snapshot start on an instance pays for
                // the query. A library that cannot be loaded yields a negative version and takes
                // the older call.
                if (GetApiVersion() >= DriverConstants.BsctlApiVersion4)
                {
                    result = (BlockSnapCodes)_bsctl_snapshot_startApi4(devicePath, snapshotDevice, snapshotStartFlags, err.AddrOfPinnedObject());
                }
                else
                {
                    result = (BlockSnapCodes)_bsctl_snapshot_start(devicePath, snapshotDevice, err.AddrOfPinnedObject());
                }

                if (result == BlockSnapCodes.Success)
                {
                    // Characters from LinuxUtilities.ZeroSeparator are trimmed from the start, and
                    // an empty path after trimming turns a reported success into an exception.
                    snapshotDevicePath = snapshotDevice.ToString().TrimStart(LinuxUtilities.ZeroSeparator);
                    if (string.IsNullOrEmpty(snapshotDevicePath))
                    {
                        throw new InvalidOperationException(string.Format("Request snapshot for device path of '{0}' succeded, but failed to get snapshot device with error code {1}", devicePath, result));
                    }
                }
                else
                {
                    // An in-progress snapshot is thrown without logging the library's error
                    // record. Every other failure code is logged first and then thrown, so the
                    // method never returns a non-success status.
                    if (result == BlockSnapCodes.SnapshotInProgress)
                    {
                        throw new InvalidOperationException(string.Format("Failed to create a new snapshot for '{0}'.  A snapshot is already in progress.", devicePath));
                    }
                    LogBsctlError((BsctlError)err.Target, string.Format("Failed to start snapshot for device '{0}': ", devicePath));
                    throw new InvalidOperationException(string.Format("Request snapshot for device path of '{0}' with error code {1}", devicePath, result));
                }
            }
            finally
            {
                // Runs on both the normal path and the throwing paths.
                err.Free();
            }

            // Always Success at this point, because every other outcome threw above.
            return result;
        }

        /// <summary>
        /// Completes a snapshot.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <returns>Device status.</returns>
        public BlockSnapCodes CompleteSnapshot(string devicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            var result = _bsctl_snapshot_complete(devicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to complete snapshot for device '{0}': ", devicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Cancel snapshot.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <returns>Device status.</returns>
        public BlockSnapCodes CancelSnapshot(string devicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            var result = _bsctl_snapshot_cancel(devicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to cancel snapshot for device '{0}': ", devicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Get changed blocks for block device snapshot.
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <param name="sectorSize">Sector size of device.</param>
        /// <param name="totalSectorsInPart">Total sectors in device.</param>
        /// <param name="bitmap">Bit map where changed blocks are set to true.</param>
        /// <returns>Status.</returns>
        public unsafe BlockSnapCodes GetChangedBlocksForSnapshot(string devicePath, uint sectorSize, ulong totalSectorsInPart, ref IBitmap bitmap)
        {
            var result = BlockSnapCodes.Success;
            // Replaced before any native call with a SparseBitmap sized in sectors, so even on the
            // early returns the caller's reference points at this new bitmap.
            bitmap = new SparseBitmap(totalSectorsInPart);
            var ptr = IntPtr.Zero;
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            try
            {
                // The change-log pointer is kept in ptr so finally can free it on every exit path.
                ptr = _bsctl_chlog_get(devicePath, err.AddrOfPinnedObject());
                if (ptr == IntPtr.Zero)
                {
                    var errValue = (BsctlError)err.Target;
                    result = (BlockSnapCodes)errValue.Code;
                    // A null change log with code 0 is only warned about and returns Success, with
                    // no extent applied to the bitmap.
                    if (result != BlockSnapCodes.Success)
                    {
                        LogBsctlError(errValue, string.Format("Failed to get changed blocks of snapshot for device '{0}': ", devicePath));
                    }
                    else
                    {
                        _logger.Warn("Got null changelog without an error from libbsctl for device '{0}'.", devicePath);
                    }
                    return result;
                }
                // Number of sectors per 4096-byte unit: 512-byte sectors give 8 and 4096-byte
                // sectors give 1. A sectorSize of 0 throws DivideByZeroException, which the catch
                // wraps. A size above 4096 gives 0, so every extent then has length 0.
                var sectorsInPage = 4096u / sectorSize;
                // The header is read only for Count. The extents that follow are reached by
                // offset.
                BsctlChlog changeLog = (BsctlChlog)Marshal.PtrToStructure(ptr, typeof(BsctlChlog));
                _logger.Trace("Got changelog from libbsctl: extents count '{0}'.", changeLog.Count);
                for (var i = 0; i < (int)changeLog.Count; i++)
                {
                    // Extent i starts at ptr + 8 + 12 * i, past the 8-byte Count. For i = 3 that
                    // is offset 44.
                    BsctlChlogExtent extent = (BsctlChlogExtent)Marshal.PtrToStructure(IntPtr.Add(ptr, 0x8 + sizeof(BsctlChlogExtent) * i), typeof(BsctlChlogExtent));
                    // Length is scaled into sectors while Start is used unscaled as a sector
                    // index. With 512-byte sectors, a length of 2 covers 16 sectors.
                    var extentLength = extent.Length * sectorsInPage;
                    _logger.Trace("Got changelog extent {0} from libbsctl: start '{1}', lenght '{2}'.", i, extent.Start, extentLength);
                    // A start at or past the partition end aborts the whole read. The catch below
                    // wraps this exception again, so the caller sees an InvalidOperationException
                    // whose inner exception carries this message.
                    if (extent.Start >= totalSectorsInPart)
                    {
                        var msg = string.Format("Failed to create change log for device '{0}': got extent start '{1}' from library, total sectors in part '{2}'.", devicePath, extent.Start, totalSectorsInPart);
                        _logger.Error(msg);
                        throw new InvalidOperationException(msg);
                    }
                    // The range is clipped to the partition end. With 1000 total sectors, start
                    // 995 and scaled length 8, 995 + 8 = 1003 exceeds 1000, so only 1000 - 995 = 5
                    // sectors are set.
                    bitmap.SetRange(extent.Start, extent.Start + extentLength <= totalSectorsInPart ? extentLength : totalSectorsInPart - extent.Start, true);
                }
            }
            catch (Exception e)
            {
                // Wraps every failure above, including the extent-range one, in a single exception
                // type for the caller.
                throw new InvalidOperationException(string.Format("Failed to get change log for device '{0}' returned from library.", devicePath), e);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    // Released whether the loop finished or threw.
                    _bsctl_chlog_free(ptr);
                }
                err.Free();
            }

            return result;
        }
        /// <summary>
        /// Serializes the bitmap's extents into a pinned buffer shaped like the library's change
        /// log and passes its address to the native rollback start. The library's code is returned
        /// without logging. The buffer holds 8 bytes of count plus 12 bytes per extent, so 3
        /// extents take 8 + 36 = 44 bytes. Each extent's Index and Length are copied as they are,
        /// with Length narrowed to 32 bits.
        /// </summary>
        public unsafe BlockSnapCodes StartInstantRollback(string sourceDevicePath, string targetDevicePath, IBitmap bitmap)
        {
            var result = BlockSnapCodes.Success;

            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            // Gathered before the try, so a failure here reaches the caller unwrapped.
            var exts = bitmap.GetExtents(0);
            var data = new byte[0x8 + 12 * exts.Count];
            // Pinned so the address given to the library stays valid for the whole call. It is
            // released in finally.
            var dataGch = GCHandle.Alloc(data, GCHandleType.Pinned);
            try
            {
                var ptr = (BsctlChlog*)dataGch.AddrOfPinnedObject();
                // The count fills bytes 0 to 7, and the extents follow inline from byte 8, where
                // the header's Extents field lies.
                ptr->Count = (ulong)exts.Count;

                var extId = 0;
                foreach (var ext in exts)
                {
                    // extId advances after each use, so extent k is written at byte 8 + 12 * k.
                    var extPtr = (BsctlChlogExtent*)(dataGch.AddrOfPinnedObject() + 8 + sizeof(BsctlChlogExtent) * extId++);
                    extPtr->Start = ext.Index;
                    extPtr->Length = (uint)ext.Length;
                }

                // Only the numeric code reaches the caller; the error record is neither logged nor
                // returned.
                result = (BlockSnapCodes)_bsctl_start_instant_rollback(sourceDevicePath, targetDevicePath, dataGch.AddrOfPinnedObject(), err.AddrOfPinnedObject());
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format("Failed to start instant rollback device '{0}'.", sourceDevicePath), e);
            }
            finally
            {
                dataGch.Free();
                err.Free();
            }

            return result;
        }

        /// <summary>
        /// GetInstantRollbackStatus
        /// </summary>
        /// <param name="targetDevicePath">TargetDevicePath</param>
        /// <param name="restoredBytes">out restoredBytes</param>
        /// <returns></returns>
        public unsafe BlockSnapCodes GetInstantRollbackStatus(string targetDevicePath, out ulong restoredBytes)
        {
            // Holds 0 until the native call has written the slot.
            restoredBytes = 0;

            var result = BlockSnapCodes.Success;

            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            // A boxed ulong pinned to give the library an 8-byte slot, starting at 0.
            var bytes = GCHandle.Alloc((ulong)0, GCHandleType.Pinned);

            try
            {
                result = (BlockSnapCodes)_bsctl_get_instant_rollback_status(targetDevicePath, bytes.AddrOfPinnedObject(), err.AddrOfPinnedObject());

                // Read through a long pointer and cast to ulong. The slot is read whatever status
                // came back, so a failed call reports the value the library left there, or 0 if it
                // was never written.
                restoredBytes = (ulong)(*((long*)bytes.AddrOfPinnedObject().ToPointer()));
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format("Failed to get instant rollback status for device '{0}'.", targetDevicePath), e);
            }
            finally
            {
                bytes.Free();
                err.Free();
            }

            return result;
        }

        /// <summary>
        /// GetFileMap
        /// </summary>
        /// <param name="devicePath">Block device path.</param>
        /// <param name="filePath">File path.</param>
        /// <returns>Cluster extends.</returns>
        public unsafe IEnumerable<ClusterExtent> GetFileMap(string devicePath, string filePath)
        {
            // Calls the uncached GetBlockSnapApiVersion, so each request queries the library. A
            // library that cannot be loaded gives -1 and lands here. The NotImplementedException
            // is thrown before the try, so it reaches the caller unwrapped.
            if (GetBlockSnapApiVersion() < DriverConstants.BsctlApiVersion5)
            {
                throw new NotImplementedException("Getting file map is not implemented in current api version.");
            }

            // Filled from the native map inside the try and returned only after the map has been
            // freed.
            var extents = new List<ClusterExtent>();
            var ptr = IntPtr.Zero;
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);

            try
            {
                ptr = _bsctl_aafmap_get(devicePath, filePath, err.AddrOfPinnedObject());

                // Unlike the device list, a null file map is always a failure whatever its code.
                // The exception is wrapped again by the catch below.
                if (ptr == IntPtr.Zero)
                {
                    var errValue = (BsctlError)err.Target;
                    LogBsctlError(errValue, string.Format("Failed to get file map, device '{0}' file '{1}': ", devicePath, filePath));
                    var result = errValue.Code;
                    throw new InvalidOperationException(
                        string.Format("GetFileMap failed to return file map, device '{0}', file '{1}', error code {2}", devicePath, filePath, result));
                }

                BsctlFMap fileMap = (BsctlFMap)Marshal.PtrToStructure(ptr, typeof(BsctlFMap));
                _logger.Trace("Got file map from libbsctl: extents count '{0}'.", fileMap.Count);
                for (var i = 0; i < (int)fileMap.Count; i++)
                {
                    // Extent i starts at ptr + 8 + 16 * i. Both fields are 8 bytes and map
                    // straight to cluster offset and length without scaling.
                    BsctlFMapExtent extent = (BsctlFMapExtent)Marshal.PtrToStructure(IntPtr.Add(ptr, 0x8 + sizeof(BsctlFMapExtent) * i), typeof(BsctlFMapExtent));
                    _logger.Trace("Got file map extent {0} from libbsctl: start '{1}', lenght '{2}'.", i, extent.Start, extent.Length);
                    var ext = new ClusterExtent()
                        {
                            ClusterOffset = extent.Start,
                            ClusterLength = extent.Length
                        };
                    extents.Add(ext);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(string.Format("Failed to get file map, device '{0}' file '{1}' returned from library.", devicePath, filePath), e);
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    _bsctl_aafmap_free(ptr);
                }
                err.Free();
            }

            return extents;
        }

        /// <summary>
        /// Create change log storage.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes CreateChangelogStorage(string mountDevicePath)
        {
            // This wrapper and the storage wrappers below take the mount device path rather than
            // the block device path. They use the same pin, call, log-on-nonzero, free pattern as
            // AttachDevice.
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            var result = _bsctl_chlog_create(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to create change log for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Map change log storage.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes MapChangelogStorage(string mountDevicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same pattern; the status is returned to the caller, who decides what a failure
            // means.
            var result = _bsctl_chlog_map(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to map change log for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Reset change log storage.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes ResetChangelogStorage(string mountDevicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same pattern as CreateChangelogStorage.
            var result = _bsctl_chlog_reset(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to reset change log for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Create data store by size.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <param name="size">Size of data store.</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes CreateDataStorageBySize(string mountDevicePath, ulong size)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Size request: percent is passed as 0, leaving size as the only nonzero sizing input.
            var result = _bsctl_data_create(mountDevicePath, size, 0, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to create data store by size '{0}' for '{1}': ", size, mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Create data store by percent.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <param name="percent">Percentage of maximum data store.</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes CreateDataStorageByPercent(string mountDevicePath, double percent)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Percent request: size is passed as 0, leaving percent as the only nonzero sizing
            // input.
            var result = _bsctl_data_create(mountDevicePath, 0, percent, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to create data store by percent '{0}' for '{1}': ", percent, mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Maps data storage into pagefile and prepares device for snapshot.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Device status.</returns>
        public BlockSnapCodes MapDataStorage(string mountDevicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same pattern, logging under the mount path.
            var result = _bsctl_data_map(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to map data store for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Releases all data storages.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Device status.</returns>
        public BlockSnapCodes UnmapDataStorage(string mountDevicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same pattern as MapDataStorage, with the unmap entry point.
            var result = _bsctl_data_unmap(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to unmap data store for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Check/resize data storage by size.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <param name="size">Size of data store.</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes CheckDataStorageBySize(string mountDevicePath, ulong size)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same split as creation: the size is given and percent is 0.
            var result = _bsctl_data_check(mountDevicePath, size, 0, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to check data store by size '{0}' for '{1}': ", size, mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Check/resize data storage by percent.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <param name="percent">Percentage of maximum data store.</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes CheckDataStorageByPercent(string mountDevicePath, double percent)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Percent is given and size is 0, as in CreateDataStorageByPercent.
            var result = _bsctl_data_check(mountDevicePath, 0, percent, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to check data store by percent '{0}' for '{1}': ", percent, mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Map metadata store.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes MapMetadataStorage(string mountDevicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same pattern, using the metadata map entry point.
            var result = _bsctl_metadata_map(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to map metadata store for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }

        /// <summary>
        /// Update metadata store.
        /// </summary>
        /// <param name="mountDevicePath">Mount device path (not block device path).</param>
        /// <returns>Status.</returns>
        public BlockSnapCodes UpdateMetadataStorage(string mountDevicePath)
        {
            var err = GCHandle.Alloc(new BsctlError(), GCHandleType.Pinned);
            // Same pattern, using the metadata update entry point.
            var result = _bsctl_metadata_update(mountDevicePath, err.AddrOfPinnedObject());
            if (result != 0)
            {
                LogBsctlError((BsctlError)err.Target, string.Format("Failed to update metadata store for '{0}': ", mountDevicePath));
            }
            err.Free();
            return (BlockSnapCodes)result;
        }
    }
}
