/*
 * Provides the shared storage service behaviour. GetMetadata delegates to the subclass's
 * CreateStorageMetadata, while opening volumes and disks and resolving mount points and display
 * names go through the shared IWin32. The finalizer calls Dispose(false) and Dispose calls
 * Dispose(true), so subclasses release resources by overriding Dispose(bool).
 */
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Implementation.Win32Api;
using Replay.Logging;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Replay.Common.Implementation.Storage
{
    public abstract class StorageServiceBase : IStorageService
    {
        private static ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        protected IWin32 Win32 { get; private set; }
        protected ITevoLibWrapper DriverApi { get; set; }

        protected StorageServiceBase(IWin32 win32, ITevoLibWrapper driverApi)
        {
            Win32  = win32;
            DriverApi = driverApi;
        }

        ~StorageServiceBase()
        {
            Dispose(false);
        }

        protected abstract IStorageMetadata CreateStorageMetadata(bool includeReplayVirtualDisks, bool includeNonSnapableVolumes, bool force, bool autoMount);

        #region IStorageService Members
        public void Dispose()
        {
            Dispose(true);
            // The finalizer is suppressed once disposal has run explicitly.
            GC.SuppressFinalize(this);
        }

        public IStorageMetadata GetMetadata(bool includeReplayVirtualDisks = false, bool includeNonSnapableVolumes = false, bool force = false, bool autoMount = false)
        {
            _logger.Trace("Getting metadata");
            return CreateStorageMetadata(includeReplayVirtualDisks, includeNonSnapableVolumes, force, autoMount);
        }

        /// <exception cref="ArgumentNullException">volumeName is null</exception>
        /// <exception cref="ArgumentException">volumeName is empty or contains invalid characters or Volume format is not supported by hardware (Byte<->Logical)</exception>
        /// <exception cref="Win32ApiFailedException">Failed GetVolumeGuid</exception>
        public virtual IVolume OpenVolume(VolumeName name)
        {
            return new NativeVolume(Win32, name.GuidName);
        }

        /// <exception cref="Win32ApiFailedException">Failed to open the disk</exception>
        public virtual IDisk OpenDisk(IDiskMetadata diskMetadata)
        {
            _logger.Trace("Opening disk '{0}'", diskMetadata.Name);

            // The reader is opened before the try. If the NativeDisk constructor throws, the
            // reader is disposed here and the exception is rethrown; on success the reader is
            // handed to the NativeDisk.
            INativeIOReader reader = Win32.OpenFileForRead(diskMetadata.Name, true);
            try
            {
                return new NativeDisk(reader);
            }
            catch
            {
                reader.Dispose();
                throw;
            }
        }

        /// <summary>
        /// Falls back from the mount point to the name's DisplayName and then to the GuidName. For
        /// example, with no mount point and an empty display name, the GuidName is returned.
        /// </summary>
        public virtual string GetVolumeDisplayName(VolumeName name)
        {
            string mountPoint = GetVolumePrimaryMountPoint(name);
            if (!string.IsNullOrEmpty(mountPoint))
            {
                return mountPoint;
            }

            //fallback to label. it may be missing but at least a attampt made.
            if (!string.IsNullOrEmpty(name.DisplayName))
            {
                return name.DisplayName;
            }

            return name.GuidName;
        }

        public virtual string GetVolumePrimaryMountPoint(VolumeName name)
        {
            try
            {
                // A Win32ApiFailedException is logged at trace level and becomes an empty string,
                // which GetVolumeDisplayName treats as having no mount point.
                return Win32.GetVolumeMountPoint(name);
            }
            catch (Win32ApiFailedException ex)
            {
                _logger.TraceException(ex, "Failed to get mount point for volume '{0}", name);
                return string.Empty;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The base implementation does nothing. Both the finalizer and Dispose route through this
        /// method, with disposing set to false and true respectively.
        /// </summary>
        [SuppressMessage("Microsoft.Security", "CA2119:SealMethodsThatSatisfyPrivateInterfaces")]
        protected virtual void Dispose(bool disposing)
        {
        }
        #endregion
    }
}
