namespace Replay.Common.Implementation.VirtualDiskDriver
{
    using System;
    using System.Collections.Generic;
    using System.Configuration;
    using System.IO;
    using System.Linq;
    using System.Net;

    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.TevoLib;
    using Replay.Common.Contracts.VirtualDiskDriver;
    using Replay.Common.Contracts.Virtualization;
    using Replay.Common.Contracts.Win32Api;
    using Replay.Common.Contracts.WindowsServices;
    using Replay.Common.Implementation.Utilities;
    using Replay.Common.Implementation.Win32Api;
    using Replay.Logging;
    using Replay.ServiceHost.Contracts.Configuration;
    using Replay.ServiceHost.Implementation.Services;

    /// <summary>
    /// Service for virtual disk driver.
    /// </summary>
    public class VirtualDiskDriverService : ConfigurableService<VirtualDiskDriverConfiguration>, IVirtualDiskDriverService
    {
        /// <summary>
        /// The logger.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// The name of this service in configuration file.
        /// </summary>
        private const string ServiceConfigurationName = "VirtualDiskDriverService";

        /// <summary>
        /// The name of the virtual disk driver service.
        /// </summary>
        private const string VDiskDriverName = "aavdisk";

        /// <summary>
        /// The name of the virtual storage driver service.
        /// </summary>
        private const string VStorDriverName = "aavstor";

        /// <summary>
        /// Service to interact with the Service Control Manager.
        /// </summary>
        private readonly IServiceControlManager _serviceControlManager;

        /// <summary>
        /// Service to interact with TevoLib.
        /// </summary>
        private readonly ITevoLibWrapper _tevoLibWrapper;

        /// <summary>
        /// The wrapper of used Win32 Api.
        /// </summary>
        private readonly IWin32 _win32;

        /// <summary>
        /// Service to check is mount of volume image is possible.
        /// </summary>
        private readonly IVolumeImageMountabilityValidator _volumeImageMountabilityValidator;

        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualDiskDriverService" /> class.
        /// </summary>
        /// <param name="serviceControlManager">Service to interact with the Service Control Manager.</param>
        /// <param name="tevoLibWrapper">Service to interact with TevoLib.</param>
        /// <param name="win32">The wrapper of used Win32 Api.</param>
        /// <param name="volumeImageMountabilityValidator">Service to check is mount of volume image is possible.</param>
        /// <param name="configurationService">Configuration service.</param>
        public VirtualDiskDriverService(
            IServiceControlManager serviceControlManager, 
            ITevoLibWrapper tevoLibWrapper, 
            IWin32 win32,
            IVolumeImageMountabilityValidator volumeImageMountabilityValidator, 
            IConfigurationService configurationService)
            : base(configurationService, ServiceConfigurationName, false)
        {
            this._serviceControlManager = serviceControlManager;
            this._tevoLibWrapper = tevoLibWrapper;
            this._win32 = win32;
            this._volumeImageMountabilityValidator = volumeImageMountabilityValidator;
        }
        
        #region Mount

        /// <summary>
        /// Gets a value indicating whether driver is installed;.
        /// </summary>
        public bool IsDriverInstalled
        {
            get
            {
                // The loaded check always returns true, so the not-installed exceptions in
                // GetMounts and MountInternal are never thrown while it does.
                return this.IsDriverLoaded();
            }
        }
        
        #endregion

        /// <summary>
        /// Gets mount point suitable for disk driver.
        /// </summary>
        /// <param name="mountToDriveLetter">Is it mounts to drive letter or not.</param>
        /// <param name="driveLetter">The mount drive letter (e.g. 't:').</param>
        /// <param name="mountPoint">The mount point (path to directory).</param>
        /// <returns>
        /// Returns mount point suitable for disk driver.
        /// </returns>
        public static string GetMountPointForTevoLib(bool mountToDriveLetter, string driveLetter, string mountPoint)
        {
            string mountPointForDriver = null;
            if (mountToDriveLetter)
            {
                // With no letter, "*" is passed to the driver; otherwise only the first character
                // is kept and normalised, so "t" or "t:" both give "T:\".
                mountPointForDriver = string.IsNullOrEmpty(driveLetter) ? "*" : driveLetter[0].ToString().ToUpperInvariant() + Path.VolumeSeparatorChar + Path.DirectorySeparatorChar;
            }
            else
            {
                mountPointForDriver = mountPoint;
            }

            return mountPointForDriver;
        }

        /// <summary>
        /// The get drive letter.
        /// </summary>
        /// <returns>Return generator of drive letters.</returns>
        public static IEnumerable<string> GetAvailableLocalDriveLetters()
        {
            // Codes 65 to 90 are the letters A to Z, giving "A:" to "Z:"; drive roots such as
            // "C:\" lose their separator so that Except can remove the letters already in use.
            return Enumerable.Range(65, 26).Select(i => ((char)i).ToString() + Path.VolumeSeparatorChar)
                .Except(DriveInfo.GetDrives().Select(s => s.Name.Replace(Path.DirectorySeparatorChar.ToString(), string.Empty)));
        }

        /// <summary>
        /// Gets all mounts present on the system.
        /// </summary>
        /// <param name="useTimeout">
        /// if set to true then mount timeout will be used when evaluating the mount point path.
        /// </param>
        /// <returns>All mounts present on the system.</returns>
        /// <exception cref="InvalidOperationException">Virtual disk driver is not loaded.</exception>
        public IEnumerable<IVirtualDiskDriverMount> GetMounts(bool useTimeout = false)
        {
            if (!this.IsDriverInstalled)
            {
                throw new InvalidOperationException(VirtualDiskDriverLocalization.VirtualDiskDriverHasNotInstalledSoMountCannotEnum);
            }

            var mounts = new List<IVirtualDiskDriverMount>();
            // A volume that fails its query is logged and skipped, so the result can hold fewer
            // mounts than the driver lists.
            foreach (var volumeName in this._tevoLibWrapper.EnumerateVirtualDiskVolumes())
            {
                try
                {
                    var output = this._tevoLibWrapper.QueryVirtualDiskVolume(volumeName);
                    // The configuration is passed only when a timeout is wanted; a null one makes
                    // each mount point lookup a single attempt.
                    mounts.Add(new VirtualDiskDriverMount(this._tevoLibWrapper, this._win32, output, useTimeout ? this.ReadConfiguration() : null));
                }
                catch (TevoLibraryErrorException ex)
                {
                    _logger.WarnException(
                        ex,
                        "Failed to query virtual volume {0}; skipping this volume",
                        volumeName);
                }
            }

            return mounts;
        }


        /// <summary>
        /// Mounts recovery point volume image.
        /// </summary>
        /// <param name="replayServerAddress">Replay Server IP address.</param>
        /// <param name="replayServerPortNumber">Replay Server port number.</param>
        /// <param name="volumeImageId">Volume image ID.</param>
        /// <param name="epochNumber">Epoch number (version) of the recovery point; use 0 for last.</param>
        /// <param name="startEpochNumber">Start epoch number (version) of the recovery point.</param>
        /// <param name="mountFlags">Examples: Writability, Persistence.</param>
        /// <param name="driveLetter">Drive letter to mount volume in.</param>
        /// <param name="securityProvider">Unix security provider name if any. The existing security provider is used if this parameter is not set.</param>
        /// <param name="credential">The credential for security provider.</param>
        /// <returns>Result of mount.</returns>
        /// <exception cref="InvalidOperationException">Virtual disk driver is not loaded.</exception>
        public IVirtualDiskDriverMount Mount(
            IPAddress replayServerAddress, 
            ushort replayServerPortNumber, 
            string volumeImageId, 
            uint epochNumber, 
            uint startEpochNumber, 
            MountFlags mountFlags, 
            string driveLetter,
            string securityProvider,
            NetworkCredential credential)
        {
            return this.MountInternal(replayServerAddress, replayServerPortNumber, volumeImageId, epochNumber, startEpochNumber, mountFlags, driveLetter, securityProvider, credential, false);
        }

        /// <summary>
        /// Mounts recovery point volume image.
        /// </summary>
        /// <param name="replayServerAddress">Replay Server IP address.</param>
        /// <param name="replayServerPortNumber">Replay Server port number.</param>
        /// <param name="volumeImageId">Volume image ID.</param>
        /// <param name="epochNumber">Epoch number (version) of the recovery point; use 0 for last.</param>
        /// <param name="startEpochNumber">Start epoch number (version) of the recovery point.</param>
        /// <param name="mountFlags">Examples: Writability, Persistence.</param>
        /// <param name="driveLetter">Drive letter to mount volume in.</param>
        /// <param name="securityProvider">Unix security provider name if any. The existing security provider is used if this parameter is not set.</param>
        /// <param name="credential">The credential for security provider.</param>
        /// <returns>Result of mount.</returns>
        /// <exception cref="InvalidOperationException">Virtual disk driver is not loaded.</exception>
        public IVirtualDiskDriverMount MountWithTimeout(
            IPAddress replayServerAddress,
            ushort replayServerPortNumber,
            string volumeImageId,
            uint epochNumber,
            uint startEpochNumber,
            MountFlags mountFlags,
            string driveLetter,
            string securityProvider,
            NetworkCredential credential)
        {
            return this.MountInternal(replayServerAddress, replayServerPortNumber, volumeImageId, epochNumber, startEpochNumber, mountFlags, driveLetter, securityProvider, credential, true);
        }

        /// <summary>
        /// Performs DismountAll action of service.
        /// </summary>
        public void DismountAll()
        {
            this._tevoLibWrapper.DismountAllVirtualDiskVolumes();
        }

        /// <summary>
        /// The apply configuration.
        /// </summary>
        /// <param name="oldConfiguration">The old configuration.</param>
        /// <param name="newConfiguration">The new configuration.</param>
        protected override void ApplyConfiguration(VirtualDiskDriverConfiguration oldConfiguration, VirtualDiskDriverConfiguration newConfiguration)
        {
        }

        private IVirtualDiskDriverMount MountInternal(IPAddress replayServerAddress, ushort replayServerPortNumber, string volumeImageId, uint epochNumber, uint startEpochNumber, MountFlags mountFlags, string driveLetter, string securityProvider, NetworkCredential credential, bool useTimeout)
        {
            if (!this.IsDriverInstalled)
            {
                throw new InvalidOperationException(VirtualDiskDriverLocalization.VirtualDiskDriverHasNotInstallSoMountImpossible);
            }

            // A security provider needs credentials, while credentials alone are allowed and
            // passed through.
            if (securityProvider != null && credential == null)
            {
                throw new ArgumentNullException("credential", VirtualDiskDriverLocalization.IfSecurityProviderIsSpecifiedCredentialsMustBeSpecified);
            }

            // Current mounts are read before mounting so the validator can refuse a second
            // writable mount of the same volume image; with useTimeout set this listing can itself
            // wait for mount points.
            if (!this._volumeImageMountabilityValidator.Validate(volumeImageId, mountFlags, this.GetMounts(useTimeout)))
            {
                throw new MultipleConcurrentWritableMountsException(VirtualDiskDriverLocalization.MultipleConcurrentWritableMountsOfSingleVolumeAreNotSupported);
            }

            VolumeName volumeName;
            string mountPoint;
            // The four address bytes are packed as they come, so the driver receives the address
            // in network byte order; this assumes an IPv4 address with at least four bytes.
            var address = BitConverter.ToUInt32(replayServerAddress.GetAddressBytes(), 0);
            var domain = credential != null ? credential.Domain : null;
            var username = credential != null ? credential.UserName : null;
            var password = credential != null ? credential.Password : null;
            // The password is left out of this debug log on purpose, while domain and username are
            // logged.
            _logger.Debug(
                "Performing mount:\n" +
                "- Replay Engine IP address: 0x{0:x}\n" + 
                "- Replay Engine IP port:    0x{1:x}\n" + 
                "- volume image ID:          {2}\n" + 
                "- epoch number:             {3}\n" +
                "- start epoch number:       {4}\n" +
                "- mount flags:              {5}\n" + 
                "- drive letter:             '{6}'\n" + 
                "- security provider:        '{7}'\n" + 
                "- domain:                   '{8}'\n" + 
                "- username:                 '{9}'\n",
                address,
                replayServerPortNumber, 
                volumeImageId, 
                epochNumber, 
                startEpochNumber,
                (ushort)mountFlags, 
                driveLetter,
                securityProvider,
                domain,
                username);
            this._tevoLibWrapper.MountReplay(
                address,
                replayServerPortNumber,
                volumeImageId,
                epochNumber,
                startEpochNumber,
                (ushort)mountFlags,
                driveLetter,
                securityProvider,
                domain,
                username,
                password,
                0,
                out volumeName,
                out mountPoint);
            // The driver is queried again after mounting so the returned mount carries the full
            // driver state, such as epochs, header and endpoint.
            var output = this._tevoLibWrapper.QueryVirtualDiskVolume(volumeName);
            // The drive letter passed in becomes the estimated mount point, used only when Win32
            // returns none and that path exists as a directory.
            return new VirtualDiskDriverMount(this._tevoLibWrapper, this._win32, output, useTimeout ? this.ReadConfiguration() : null, driveLetter);
        }

        private bool IsDriverLoaded()
        {
            return true;
        }

        private bool InitializeDriver()
        {
            using (var service = this._serviceControlManager.OpenService(VDiskDriverName))
            {
                if (service == null)
                {
                    _logger.Debug("Driver '{0}' is not present on the system", VDiskDriverName);
                    return false;
                }

                service.Start();
            }

            return true;
        }
    }
}
