/*
 * Derived classes supply the volume's names, sizes, file system, flags, disks, extents and
 * cluster-range translation. This base class adds the raw partition size and some overridable
 * defaults. The raw size is computed at most once, on the first read of RawPartitionTotalSize. It
 * opens the volume through IWin32 and asks for the partition size, falling back to file system
 * capacity plus one cluster when that query fails in specific ways.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Win32Api;
using Replay.Logging;

namespace Replay.Common.Implementation.Storage
{
    public abstract class VolumeMetadataBase : IVolumeMetadata
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        public abstract VolumeName Name { get; }
        public abstract string DeviceName { get; }

        public abstract long SerialNumber { get; }

        public abstract string PrimaryMountPoint { get; }

        public abstract IEnumerable<string> AccessPaths { get; }
        public abstract string Label { get; }
        public abstract string DisplayName { get; }

        public abstract ulong Capacity { get; }
        public abstract ulong FreeSpace { get; }
        public abstract ulong AllocationUnitSize { get; }

        public abstract FileSystemType FileSystem { get; }

        public abstract bool IsBoot { get; }
        public abstract bool IsSystem { get; }
        public abstract bool IsSimple { get; }
        public abstract bool IsReadOnly { get; }

        /// <summary>
        /// The first read runs GetRawPartitionTotalSize, and later reads return the cached value.
        /// Lazy's default mode also caches an exception, so one rethrown failure is rethrown on
        /// every later read.
        /// </summary>
        public virtual ulong RawPartitionTotalSize => _lazyRawPartitionTotalSize.Value;

        public abstract ICollection<IDiskMetadata> Disks { get; }

        public abstract IVolumeDiskExtents DiskExtents { get; }

        public abstract ICollection<LogicalToPhysicalMapping> TranslateLogicalRangeToPhysical(
            ulong clusterOffset,
            ulong clusterLength);

        private readonly IWin32 _win32;
        private readonly Lazy<ulong> _lazyRawPartitionTotalSize;

        protected VolumeMetadataBase(IWin32 win32)
        {
            _win32 = win32;

            // Only the factory is stored here, so no volume I/O happens during construction.
            _lazyRawPartitionTotalSize = new Lazy<ulong>(GetRawPartitionTotalSize);
        }

        public virtual uint VolumeIndex => 0;

        public virtual bool IsNotSuitableForVss => false;
        /// <summary>
        /// By default a volume counts as having the boot indicator exactly when it is the system
        /// volume.
        /// </summary>
        public virtual bool HasBootIndicator => IsSystem;

        protected IWin32 Win32 => _win32;

        /// <summary>
        /// Empty hook that derived classes may override for setup after construction.
        /// </summary>
        public virtual void Initialize()
        {
        }

        protected virtual ulong GetRawPartitionTotalSize()
        {
            // A failure in OpenVolume escapes unlogged. The using block disposes the handle on
            // every path, including the fallback return and the rethrow.
            using (IFileHandle volumeHandle = _win32.OpenVolume(Name))
            {
                try
                {
                    var partSize = _win32.GetPartitionSize(volumeHandle);
                    _logger.Trace("Got raw partition size 0x{0:x} bytes for volume '{1}'", partSize,
                        DisplayName);
                    return partSize;
                }
                catch (Exception e)
                {
                    // Log the exception but do not fail:
                    if ((e is TevoLibraryErrorException) || (e is NullReferenceException))
                    {
                        _logger.TraceException(e,
                            "Failed to get raw partition size from TEVO library for volume '{0}'; assuming size is equal to file system size plus one cluster",
                            DisplayName);
                        // Example: with Capacity 0x1900000000 and a 0x1000 cluster, the assumed
                        // size is 0x1900001000. This relies on the derived class's Capacity and
                        // AllocationUnitSize being usable at this point.
                        var partSize = Capacity + AllocationUnitSize;
                        _logger.Trace("Got raw partition size 0x{0:x} bytes for volume '{1}'", partSize,
                            DisplayName);
                        return partSize;
                    }

                    // Any other exception type is rethrown with its original stack trace, and
                    // through Lazy it reaches the caller of RawPartitionTotalSize.
                    throw;
                }
            }
        }
    }
}
