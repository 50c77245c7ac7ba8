namespace Replay.Common.Implementation.VirtualDiskDriver
{
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Threading;

    using Cloud.Common.Contracts.Storage;

    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Mounts;
    using Replay.Common.Contracts.ReplayEngine.Message;
    using Replay.Common.Contracts.TevoLib;
    using Replay.Common.Contracts.VirtualDiskDriver;
    using Replay.Common.Contracts.Win32Api;
    using Replay.Common.Implementation.ReplayEngine.Message;
    using Replay.Common.Implementation.Utilities;
    using Replay.Logging;

    /// <summary>
    /// Represents a single virtual disk driver mount.
    /// </summary>
    public class VirtualDiskDriverMount : IVirtualDiskDriverMount
    {
        /// <summary>
        /// The timeout delay interval to wait volume mounting.
        /// </summary>
        private const int DelayInterval = 1000;

        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Service to interact with TevoLib.
        /// </summary>
        private readonly ITevoLibWrapper _tevoLibWrapper;

        /// <summary>
        /// The wrapper of used Win32 Api.
        /// </summary>
        private readonly IWin32 _win32;

        /// <summary>
        /// Output of QueryVirtualDiskVolume TevoLib library call.
        /// </summary>
        private readonly QueryVolumeOutput _output;

        /// <summary>
        /// Replay engine endpoint (IP address + port).
        /// </summary>
        private readonly IPEndPoint _endPoint;

        /// <summary>
        /// User mode variant volume name.
        /// </summary>
        private readonly VolumeName _userModeVolumeName;

        /// <summary>
        /// The configuration of virtual driver.
        /// </summary>
        private readonly VirtualDiskDriverConfiguration _configuration;

        /// <summary>
        /// The estimated mount point used when the actual one is not available.
        /// </summary>
        private readonly string _estimatedMountPoint;
        
        /// <summary>
        /// The mount point of volume.
        /// </summary>
        private string _mountPoint;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDiskDriverMount" /> class.
        /// </summary>
        public VirtualDiskDriverMount(
            string volumeId,
            VolumeName volumeName,
            string mountPoint,
            string remoteMountName,
            MountType mountType)
        {
            // This constructor builds a mount from known values without querying the driver, so
            // the TevoLib wrapper, Win32 wrapper, configuration and endpoint stay null; Dismount
            // and the endpoint-based members cannot be used on such an instance.
            var flags = mountType.ToMountFlags();
            // The flags are narrowed to ushort because QueryVolumeOutput stores them in that
            // width; the Flags property casts them back to MountFlags.
            this._output = new QueryVolumeOutput { ImageFile = volumeId, Flags = (ushort)flags };
            this._userModeVolumeName = volumeName;
            this.RemoteMountName = remoteMountName;
            // A non-empty mount point given here is returned as is by GetMountPoint, with no Win32
            // lookup.
            this._mountPoint = mountPoint;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDiskDriverMount" /> class.
        /// </summary>
        /// <param name="tevoLibWrapper">Service to interact with TevoLib.</param>
        /// <param name="win32">The wrapper of used Win32 Api.</param>
        /// <param name="output">Output of TevoLib library call.</param>
        /// <param name="configuration">The configuration of virtual driver.</param>
        /// <param name="estimatedMountPoint">The estimated mount point.</param>
        public VirtualDiskDriverMount(
            ITevoLibWrapper tevoLibWrapper,
            IWin32 win32,
            QueryVolumeOutput output,
            VirtualDiskDriverConfiguration configuration,
            string estimatedMountPoint = null)
        {
            this._tevoLibWrapper = tevoLibWrapper;
            this._win32 = win32;
            this._output = output;
            // The IPAddress(long) constructor reads the stored value in network byte order,
            // matching the BitConverter packing of the address bytes in the service's
            // MountInternal.
            var endPointAddress = new IPAddress(this._output.ReplayEngineIPAddress);
            this._endPoint = new IPEndPoint(endPointAddress, (int)this._output.ReplayEnginePort);
            this._configuration = configuration;

            // Mounts read back from the driver are always reported as local.
            this.RemoteMountName = "localhost";
            // The driver reports a kernel device name; Win32 mount point queries need the
            // user-mode form built here.
            this._userModeVolumeName = UserDeviceNameFromKernelDeviceName(output.VolumeName);
            this._estimatedMountPoint = estimatedMountPoint;
        }

        /// <summary>
        /// Gets the mount point.
        /// </summary>
        public string MountPoint => GetMountPoint();

        /// <summary>
        /// Gets the unique id.
        /// </summary>
        public VolumeName VirtualVolumeName => this._userModeVolumeName;

        /// <summary>
        /// Gets the volume image ID associated with the mount.
        /// </summary>
        public string VolumeImageId => this._output.ImageFile;

        /// <summary>
        /// Gets the cloud volume image ID.
        /// </summary>
        public VolumeImageId CloudVolumeImageId => Cloud.Common.Contracts.Storage.VolumeImageId.FromString(this._output.ImageFile);

        /// <summary>
        /// Gets the epoch number of the mount.
        /// </summary>
        public uint Epoch => this._output.Epoch;

        /// <summary>
        /// Gets the start epoch number of the mount.
        /// </summary>
        public uint StartEpoch => this._output.StartEpoch;

        /// <summary>
        /// Gets the Replay Server endpoint (IP address + port).
        /// </summary>
        public IPEndPoint ReplayEngineEndPoint => this._endPoint;

        /// <summary>
        /// Gets the raw Replay Engine header.
        /// </summary>
        public byte[] RawHeader => this._output.Header;

        /// <summary>
        /// Gets the mount flags.
        /// </summary>
        public MountFlags Flags => (MountFlags)this._output.Flags;

        /// <summary>
        /// Gets the stream count.
        /// </summary>
        public uint StreamCount => this._output.StreamCount;

        /// <summary>
        /// Gets the remote mount name for shares.
        /// </summary>
        public string RemoteMountName { get; private set; }

        /// <summary>
        /// Performs an actual volume dismount.
        /// </summary>
        public void Dismount()
        {
            this._tevoLibWrapper.DismountVirtualDiskVolume(this._output.VolumeName);
        }

        /// <summary>
        /// The get encapsulated header object.
        /// </summary>
        /// <typeparam name="T">The type of encapsulated header which is encapsulated into a <see cref="RawHeader"/></typeparam>
        /// <returns>Returns the object of encapsulated header of message from <see cref="RawHeader"/>.</returns>
        public T GetEncapsulatedHeaderObject<T>()
        {
            using (var memoryStream = new MemoryStream(this.RawHeader))
            {
                // The raw header starts with a fixed-size LegacyFileHeader, so reading starts
                // after its marshalled size, where the serialized payload of type T begins.
                memoryStream.Position = Marshal.SizeOf(typeof(LegacyFileHeader));
                return (T)new DataContractSerializer(typeof(T)).ReadObject(memoryStream);
            }
        }

        /// <summary>
        /// Returns the cached or given mount point first; otherwise asks Win32, polling only when a
        /// configuration was supplied, then falls back to the estimated mount point if that
        /// directory exists, else null.
        /// </summary>
        private string GetMountPoint()
        {
            if (!string.IsNullOrEmpty(this._mountPoint))
            {
                return this._mountPoint;
            }

            try
            {
                var mountPoint = this._win32.GetVolumeMountPoint(this._userModeVolumeName);
                if (this._configuration != null)
                {
                    var timeWaited = 0;
                    // With no configuration the single lookup above is the only attempt; with one,
                    // e.g. a 30 s MountTimeout and a 1000 ms delay, up to 30 further lookups
                    // follow, so a caller can block for about that long.
                    var timeout = this._configuration.MountTimeout.TotalMilliseconds;
                    while (string.IsNullOrEmpty(mountPoint) && timeWaited < timeout)
                    {
                        Thread.Sleep(DelayInterval);
                        timeWaited += DelayInterval;
                        mountPoint = this._win32.GetVolumeMountPoint(this._userModeVolumeName);
                    }
                }

                if (!string.IsNullOrEmpty(mountPoint))
                {
                    // Only a mount point reported by Win32 is cached; the estimated one is
                    // rechecked on each call, since its directory may not exist yet.
                    this._mountPoint = mountPoint;
                    return mountPoint;
                }

                // Directory.Exists returns false for a null path, so a mount with no estimated
                // mount point ends in null here.
                if (Directory.Exists(this._estimatedMountPoint))
                {
                    return this._estimatedMountPoint;
                }

                return null;
            }
            catch (Win32ApiFailedException ex)
            {
                // Win32 failures are traced rather than thrown, so callers see null and must
                // handle a mount with no known mount point.
                _logger.TraceException(ex, "Failed to get volume mount point for volume '{0}'; this is often caused when trying to get the mount point for a broken virtual disk mount so it's not considered an error", this._output.VolumeName);
                return null;
            }
        }
        
        private static VolumeName UserDeviceNameFromKernelDeviceName(VolumeName volumeName)
        {
            var guid = volumeName.GuidName;
            var guidMod = guid;
            
            // Turns the NT object prefix into the Win32 form, e.g. "\??\Volume{...}" into
            // "\\?\Volume{...}".
            if (guidMod.StartsWith(@"\??\", StringComparison.OrdinalIgnoreCase))
            {
                guidMod = @"\\?\" + guid.Substring(4);
            }

            // Win32 volume GUID paths need a trailing backslash, so one is added when missing.
            if (!guidMod.EndsWith(@"\", StringComparison.OrdinalIgnoreCase))
            {
                guidMod += @"\";
            }

            return new VolumeName(guidMod, volumeName.DisplayName);
        }
    }
}
