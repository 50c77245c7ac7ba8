using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

using Replay.Logging;

namespace Replay.Common.Implementation.Drivers
{
    /// <summary>
    /// Access to the file system abstraction layer using to provide info about volume bitmap.
    /// </summary>
    public class FileSystemLinux
    {
        /// <summary>
        /// Supported file systems error code definitions
        /// </summary>
        private enum FsError
        {
            /// <summary>
            /// Operation succeeded
            /// </summary>
            Ok = 0,
            /// <summary>
            /// Not enough memory
            /// </summary>
            NoMemory = 1,
            /// <summary>
            /// Library API reset
            /// </summary>
            Uninitialized = 2,
            /// <summary>
            /// Unable to detect file system on device
            /// </summary>
            DeviceDetectFailed = 3,
            /// <summary>
            /// Unable to open device
            /// </summary>
            DeviceOpenFailed = 4,
            /// <summary>
            /// Unable to read from device
            /// </summary>
            DeviceReadFailed = 5,
            /// <summary>
            /// Unsupported file system detected
            /// </summary>
            UnsupportedFs = 6,
            /// <summary>
            /// Fatal error
            /// </summary>
            Fatal = 999
        }

        /// <summary>
        /// The library API Version numbers
        /// </summary>
        public enum DallatecApiVersion
        {
            /// <summary>
            /// Undefined
            /// </summary>
            Undefined = 0,
            /// <summary>
            /// Default version for dallatec-lib &lt;= 1.2.14
            /// </summary>
            Default = 1,
            /// <summary>
            /// A new function dallatec_acquire_v2 has been added in dallatec-lib 1.2.15 which returns an error code
            /// </summary>
            Version2 = 2,
            /// <summary>
            /// A new built-in optimization to quickly acquire partition type and FS blocks independently. dallatec-lib 1.2.16
            /// </summary>
            Version3 = 3
        }

        /// <summary>
        /// Library API error information data structure
        /// </summary>
        /// <remarks>
        /// Must be consistent with the original C definition
        /// </remarks>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        private unsafe struct DallatecError
        {
            /// <summary>
            /// This constructor is private, so the `new DallatecError()` calls elsewhere use the
            /// parameterless default, which also leaves Code at 0.
            /// </summary>
            private DallatecError(Int32 code = 0)
            {
                Code = code;
            }

            /// <summary>
            /// Error code
            /// </summary>
            public Int32 Code;
            /// <summary>
            /// Error message
            /// </summary>
            public fixed SByte Message[dallatecErrorMaxSize];
        }

        /// <summary>
        /// File system information data structure
        /// </summary>
        /// <remarks>
        /// Must be consistent with the original C definition
        /// </remarks>
        private struct FsMap
        {
            /// <summary>
            /// File system type
            /// </summary>
            public IntPtr Type;
            /// <summary>
            /// File system label
            /// </summary>
            public IntPtr Label;
            /// <summary>
            /// File system UUID
            /// </summary>
            public IntPtr Uuid;
            /// <summary>
            /// File system block size
            /// </summary>
            public UInt32 Size;
            /// <summary>
            /// File system blocks count
            /// </summary>
            public UInt64 Count;
            /// <summary>
            /// File system blocks used information map
            /// </summary>
            public IntPtr Bitmap;
            /// <summary>
            /// File system partition table. Only for partition layout.
            /// </summary>
            public IntPtr Table;
        };

        /// <summary>
        /// Maximum internal buffer size for API error message
        /// </summary>
        private const int dallatecErrorMaxSize = 256;

        /// <summary>
        /// Allows to retrieve file system information with block allocation bitmap
        /// </summary>
        /// <param name="fsMap">File system information</param>
        /// <param name="volumePath">Path to file system volume (ex. /dev/sda1)</param>
        /// <param name="fstypeOnly">Only file system type (ex. obtain block size and block allocation bitmap but do not return)</param>
        /// <returns>
        /// The error code 
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#"),
            SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources"),
            DllImport(@"libaafs", EntryPoint = "dallatec_acquire")]
        private static extern FsError _dallatec_acquire(
            ref FsMap fsMap,
            [MarshalAs(UnmanagedType.LPStr)] string volumePath,
            bool fstypeOnly);

        /// <summary>
        /// Allows to retrieve file system information with block allocation bitmap
        /// </summary>
        /// <param name="fsMap">File system information</param>
        /// <param name="volumePath">Path to file system volume (ex. /dev/sda1)</param>
        /// <param name="fstypeOnly">Only file system type (ex. obtain block size and block allocation bitmap but do not return)</param>
        /// <param name="error">Pointer to data structure where function will return an error status</param>
        /// <returns>
        /// The error code 
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#"),
            SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources"),
            DllImport(@"libaafs", EntryPoint = "dallatec_acquire_v2")]
        private static extern FsError _dallatec_acquire_v2(
            ref FsMap fsMap,
            [MarshalAs(UnmanagedType.LPStr)] string volumePath,
            bool fstypeOnly,
            IntPtr error);
        /// <summary>
        /// Allows to retrieve file system information with block allocation bitmap
        /// </summary>
        /// <param name="fsMap">File system information</param>
        /// <param name="volumePath">Path to file system volume (ex. /dev/sda1)</param>
        /// <param name="fstypeOnly">Only file system type (ex. obtain block size and block allocation bitmap but do not return)</param>
        /// <param name="fsblocksOnly">Only Bitmap of allocated blocks</param>
        /// <param name="error">Pointer to data structure where function will return an error status</param>
        /// <returns>
        /// The error code 
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#"),
            SuppressMessage("Microsoft.Reliability", "CA2006:UseSafeHandleToEncapsulateNativeResources"),
            DllImport(@"libaafs", EntryPoint = "dallatec_acquire_v3")]
        private static extern FsError _dallatec_acquire_v3(
            ref FsMap fsMap,
            [MarshalAs(UnmanagedType.LPStr)] string volumePath,
            bool fstypeOnly,
            bool fsblocksOnly,
            IntPtr error);
        /// <summary>
        /// Deallocates memory allocated by <see cref="_dallatec_acquire"/>
        /// </summary>
        /// <param name="fsMap">File system information</param>
        /// <returns>Error code</returns>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#"),
            DllImport(@"libaafs", EntryPoint = "dallatec_destroy")]
        private static extern FsError _dallatec_destroy(ref FsMap fsMap);

        /// <summary>
        /// Copies a block of unmanaged memory
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "0#"),
            DllImport(@"libc", EntryPoint = "memcpy", SetLastError = true)]
        public static extern IntPtr MemCpy(IntPtr dest, IntPtr src, UInt64 count);

        /// <summary>
        /// Return the API version for dallatec library, which will allow to call different functions depending on API version
        /// </summary>
        /// <returns>The API version number</returns>
        [DllImport(@"libaafs", EntryPoint = "dallatec_api_version")]
        private static extern int _dallatec_api_version(IntPtr error);

        /// <summary>
        /// Gets file system information, calling the acquire function that matches the library API version
        /// </summary>
        /// <param name="fsMap">File system information</param>
        /// <param name="volumePath">Path to file system volume</param>
        /// <param name="fstypeOnly">Only file system type</param>
        /// <param name="fsblocksOnly">Only bitmap of allocated blocks</param>
        /// <param name="logErrors">True to log errors</param>
        /// <returns>The error code</returns>
        private static FsError FsMapAcquire(ref FsMap fsMap, string volumePath, bool fstypeOnly = false, bool fsblocksOnly = false, bool logErrors = true)
        {
            // The version is cached once per process. Undefined (0) falls to the original acquire
            // entry point, and so does Default.
            var apiVersion = GetApiVersion();

            if (apiVersion >= DallatecApiVersion.Version3)
            {
                // The error struct is pinned so that the native side can write into it through a
                // raw pointer. The handle is freed in finally, on every path.
                var status = GCHandle.Alloc(new DallatecError(), GCHandleType.Pinned);
                try
                {
                    var error = _dallatec_acquire_v3(ref fsMap, volumePath, fstypeOnly, fsblocksOnly, status.AddrOfPinnedObject());
                    if (error != FsError.Ok && logErrors)
                    {
                        // Target returns a boxed copy, read only after the native call has
                        // returned.
                        var errInfo = (DallatecError)status.Target;
                        unsafe
                        {
                            var errMsg = (IntPtr)errInfo.Message == IntPtr.Zero
                                ? string.Empty
                                : new string(errInfo.Message);
                            _logger.Error("Failed to get file system information for volume {0}: error code '{1}', message '{2}'", volumePath, errInfo.Code, errMsg);
                        }
                    }

                    return error;
                }
                catch (Exception e)
                {
                    if (logErrors)
                    {
                        _logger.ErrorException(e, "Failed to get file system information for volume {0}", volumePath);
                    }
                    // Any managed exception thrown around the native call is turned into Fatal, so
                    // callers only ever see an error code.
                    return FsError.Fatal;
                }
                finally
                {
                    status.Free();
                }
            }
            else if (apiVersion >= DallatecApiVersion.Version2)
            {
                var status = GCHandle.Alloc(new DallatecError(), GCHandleType.Pinned);
                try
                {
                    var error = _dallatec_acquire_v2(ref fsMap, volumePath, fstypeOnly, status.AddrOfPinnedObject());
                    if (error != FsError.Ok && logErrors)
                    {
                        var errInfo = (DallatecError)status.Target;
                        unsafe
                        {
                            var errMsg = (IntPtr)errInfo.Message == IntPtr.Zero
                                ? string.Empty
                                : new string(errInfo.Message);
                            _logger.Error("Failed to get file system information for volume {0}: error code '{1}', message '{2}'", volumePath, errInfo.Code, errMsg);
                        }   
                    }

                    return error;
                }
                catch (Exception e)
                {
                    if (logErrors)
                    {
                        _logger.ErrorException(e, "Failed to get file system information for volume {0}", volumePath);
                    }
                    return FsError.Fatal;
                }
                finally
                {
                    status.Free();
                }
            }
            else
            {
                // The oldest API has no error struct, so its failures arrive as a bare code and
                // are not logged here.
                return _dallatec_acquire(ref fsMap, volumePath, fstypeOnly);
            }
        }
        /// <summary>
        /// Deallocates memory allocated on file system information acquire call, handles API version changes
        /// </summary>
        /// <param name="fsMap">File system information</param>
        /// <returns>The error code</returns>
        private static FsError FsMapDestroy(ref FsMap fsMap)
        {
            return _dallatec_destroy(ref fsMap);
        }

        private static DallatecApiVersion _dallatecApiVersion = DallatecApiVersion.Undefined;
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Obtain the libaafs version
        /// </summary>
        /// <returns>The dallatec api version number</returns>
        public static DallatecApiVersion GetApiVersion()
        {
            // The cache check is not synchronized. A concurrent first call may query the library
            // twice, and both calls store the same value.
            if (_dallatecApiVersion == DallatecApiVersion.Undefined)
            {
                _dallatecApiVersion = GetDallatecApiVersion();
            }
            return _dallatecApiVersion;
        }
        /// <summary>
        /// Real obtain version implementation
        /// </summary>
        /// <returns>DallatecApiVersion</returns>
        public static DallatecApiVersion GetDallatecApiVersion()
        {
            var version = DallatecApiVersion.Undefined;
            try
            {
                // A library without the dallatec_api_version entry point is treated as the Default
                // API. A library that is missing altogether stays Undefined.
                version = (DallatecApiVersion) _dallatec_api_version(IntPtr.Zero);
            }
            catch (EntryPointNotFoundException e)
            {
                _logger.WarnException(e, "Failed to get dallatec api version");
                version = DallatecApiVersion.Default;
            }
            catch (DllNotFoundException e)
            {
                _logger.ErrorException(e, "Failed to get dallatec api version");
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Failed to get dallatec api version");
            }
            return version;
        }

        /// <summary>
        /// Retrieves the file system information for the volume
        /// </summary>
        /// <param name="volumePath">File system volume path.</param>
        /// <param name="fstypeOnly">Only file system type, obtain block size and block allocation bitmap but do not return the bitmap itself.</param>
        /// <param name="fsblocksOnly">Only bitmap of allocated blocks.</param>
        /// <param name="logErrors">True to log errors.</param>
        /// <returns>The file system information structure; null on error.</returns>
        public static FsInfoLinux GetFileSystemInformation(string volumePath, bool fstypeOnly = false, bool fsblocksOnly = false, bool logErrors = true)
        {
            FsInfoLinux fsInfo = null;
            FsMap fsMap = new FsMap();
            // Starting from Uninitialized keeps the finally block from destroying a map that was
            // never acquired when acquire throws.
            FsError error = FsError.Uninitialized;

            try
            {
                // Get native file system information
                error = FsMapAcquire(ref fsMap, volumePath, fstypeOnly, fsblocksOnly, logErrors);
                if (error != FsError.Ok)
                {
                    if (logErrors)
                    {
                        _logger.Error("Failed to get file system information for volume {0}: result {1}, block size {2}, block count {3}, bitmap {4}", volumePath, error, fsMap.Size, fsMap.Count, fsMap.Bitmap);
                    }
                    return null;
                }

                _logger.Debug("Successfully got file system information for volume {0}: result {1}, block size {2}, block count {3}", volumePath, error, fsMap.Size, fsMap.Count);

                // Marshal results		
                if (fstypeOnly)
                {
                    fsInfo = new FsInfoLinux();
                    fsInfo.FsType = Marshal.PtrToStringAnsi(fsMap.Type);
                }
                else
                {
                    // Validate bitmap information
                    if (fsMap.Size == 0 ||
                        fsMap.Count == 0 ||
                        IntPtr.Zero.Equals(fsMap.Bitmap))
                    {
                        if (logErrors)
                        {
                            _logger.Error("Failed to get file system information for volume {0}: result {1}, block size {2}, block count {3}, bitmap {4}", volumePath, error, fsMap.Size, fsMap.Count, fsMap.Bitmap);
                        }
                        return null;
                    }

                    // Calculated bitmap size
                    UInt64 bitmapSize = fsMap.Count / 8 + ((fsMap.Count % 8) == 0 ? 0UL : 1UL);

                    // Validation
                    if (bitmapSize == 0)
                    {
                        if (logErrors)
                        {
                            _logger.Error("Failed to get file system information for volume {0}: calculated invalid map size {1}", volumePath, bitmapSize);
                        }
                        return null;
                    }

                    // Allocate local storage
                    fsInfo = new FsInfoLinux();
                    fsInfo.FsType = Marshal.PtrToStringAnsi(fsMap.Type);
                    fsInfo.BlockSize = fsMap.Size;
                    fsInfo.BlockCount = fsMap.Count;
                    // The managed array is pinned only for as long as the native copy runs, so the
                    // collector cannot move it in the middle of the copy.
                    fsInfo.FsBitmap = new byte[bitmapSize];

                    // Copy the file system bitmap data
                    var fsMapPin = GCHandle.Alloc(fsInfo.FsBitmap, GCHandleType.Pinned);
                    try
                    {
                        MemCpy(fsMapPin.AddrOfPinnedObject(), fsMap.Bitmap, bitmapSize);
                    }
                    finally
                    {
                        if (fsMapPin.IsAllocated)
                        {
                            fsMapPin.Free();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception the method returns whatever fsInfo holds, which may be a
                // partially filled object instead of null.
                _logger.ErrorException(ex, "Error occurred getting file system information for volume {0}", volumePath);
            }
            finally
            {
                // Destroy file system information map
                if (error == FsError.Ok && !IntPtr.Zero.Equals(fsMap.Bitmap))
                {
                    FsMapDestroy(ref fsMap);
                }
            }

            return fsInfo;
        }
    }
}
