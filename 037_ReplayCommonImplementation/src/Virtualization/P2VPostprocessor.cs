/*
 * Marks an offline volume's metadata as cleanly shut down and dismounted, marks its failover file
 * clean, and moves its epoch number forward. Every read and write of the volume goes through the
 * ITevoLibWrapper passed to the constructor. Apart from that wrapper, the class keeps no
 * per-instance state. A private helper builds the path of the post-processing log file from a
 * mount point and a GUID.
 */
namespace Replay.Common.Implementation.Virtualization
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    using global::Replay.Common.Contracts.Metadata;
    using global::Replay.Common.Contracts.Metadata.Storage;
    using global::Replay.Common.Contracts.Metadata.System;
    using global::Replay.Common.Contracts.Storage;
    using global::Replay.Common.Contracts.TevoLib;
    using global::Replay.Common.Contracts.Virtualization;
    using global::Replay.Common.Contracts.Win32Api;
    using global::Replay.Logging;

    public class P2VPostprocessor : IP2VPostprocessor
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Defines the maximum possible changes in the post processing log file
        /// </summary>
        public const UInt64 MaxChangesInLogFile = 8 * 1024;

        /// <summary>
        /// Size of an individual change Entry
        /// </summary>
        private const UInt64 ChangeLogEntrySize = 16;

        /// <summary>
        /// Pre-allocated log file size
        /// </summary>
        private const UInt64 LogFileSize = MaxChangesInLogFile * ChangeLogEntrySize;

        /// <summary>
        /// Zero buffer size.
        /// </summary>
        private const int ZeroBufferSize = 128 * 1024;

        /// <summary>
        /// Offset to new epoch number in covenant.
        /// </summary>
        private const uint NewEpochOffset = 100;

        #region Flag constants for covenant

        /// <summary>
        /// Is the volume enabled? (0xFFFFFFFF != disabled)
        /// </summary>
        const UInt32 DALLATEC_MD_VOLUME_ENABLED = 0x00000001;

        /// <summary>
        /// The set flag indicates that the device performed a clean shutdown.  If flag is not 
        /// set then device did not perform a clean shutdown.  
        /// </summary>
        const UInt32 DALLATEC_MD_CLEAN_SHUTDOWN = 0x00000002;

        /// <summary>
        /// The set flag indicates that the user's last dismount remove was completed.
        /// </summary>
        const UInt32 DALLATEC_MD_CLEAN_DISMOUNT = 0x00000004;

        #endregion

        /// <summary>
        /// Set once in the constructor and never null-checked, so a null wrapper fails only when
        /// UpdateMetadataFile first uses it.
        /// </summary>
        private readonly ITevoLibWrapper _tevoLibWrapper;

        public P2VPostprocessor(
            ITevoLibWrapper tevoLibWrapper)
        {
            this._tevoLibWrapper = tevoLibWrapper;
        }

        public void CreateLogFileForPostProcessingChangesInOfflineVolume(Guid tevoGuid, string mountPoint, FileSystemType fileSystemType)
        {
            throw new NotImplementedException();
        }

        public void UpdateMetadataFile(string mountPoint, Guid driverId, FileSystemType fileSystemType, UInt32 restoredEpochNumber, UInt32 highestEpochNumber)
        {
            // The existing flags are read first so the OR below keeps every bit already set and
            // only adds the two clean bits.
            var flags = this._tevoLibWrapper.GetFlagsInOfflineVolume(mountPoint);
            P2VPostprocessor._logger.Debug("Existing flags for volume are {0}", flags);

            // Clean Shutdown and Clean Dismount
            flags |= P2VPostprocessor.DALLATEC_MD_CLEAN_SHUTDOWN |
                     P2VPostprocessor.DALLATEC_MD_CLEAN_DISMOUNT;

            P2VPostprocessor._logger.Debug("Setting flags for volume to {0}", flags);

            // Flags are written before the failover file is cleaned and before the epoch is set,
            // so a failure in a later step leaves the flags already updated.
            this._tevoLibWrapper.SetFlagsInOfflineVolume(mountPoint, flags);

            P2VPostprocessor._logger.Debug("Cleaning failover file");
            this._tevoLibWrapper.SetFailoverFileClean(mountPoint);

            // The comparison keeps the addition inside uint range: with an offset of 100 the limit
            // is 4294967195. For example, 57 becomes 157, while 4294967200 is clamped to
            // UInt32.MaxValue rather than wrapping round to a small number.
            if (highestEpochNumber > UInt32.MaxValue - P2VPostprocessor.NewEpochOffset)
            {
                P2VPostprocessor._logger.Error(
                    "highestEpochNumber = {0}, adding {1} will result in overflow, setting to {2}",
                    highestEpochNumber,
                    P2VPostprocessor.NewEpochOffset,
                    UInt32.MaxValue);

                highestEpochNumber = UInt32.MaxValue;
            }
            else
            {
                highestEpochNumber += P2VPostprocessor.NewEpochOffset;
            }

            P2VPostprocessor._logger.Debug("Setting new epoch to {0}", highestEpochNumber);
            // The new highest epoch and the caller's restoredEpochNumber, which is passed through
            // unchanged, are written together in a single wrapper call.
            this._tevoLibWrapper.SetEpochInOfflineVolume(mountPoint, highestEpochNumber, restoredEpochNumber);
        }

        public System.Collections.Generic.ICollection<ClusterExtent> GetLogFileAllocatedClustersInOfflineVolume(Guid tevoGuid, string mountPoint, FileSystemType fileSystemType)
        {
            throw new NotImplementedException();
        }

        public void InstallVirtualIdeDriver(string mountPoint, String operatingSystemPath)
        {
            throw new NotImplementedException();
        }

        public void InstallVirtualScsiDriver(string mountPoint, string operatingSystemPath, OperatingSystemFamily operatingSystemFamily, bool is64Bit, StorageBusType busType)
        {
            throw new NotFiniteNumberException();
        }

        public void InstallVirtualScsiDriver(string mountPoint, ProcessorArchitecture processorArchitecture, OperatingSystemFamily operatingSystemFamily, string operatingSystemPath)
        {
            throw new NotFiniteNumberException();
        }

        public void InstallNetworkRunOnce(string mountPoint, AgentMetadata metadata)
        {
            _logger.Warn("Generation of network run-once script is not implemented yet");
        }

        public void SetHaltOnBlueScreen(string mountPoint, string operatingSystemPath)
        {
            throw new NotFiniteNumberException();
        }

        public void SetSanPolicyOnlineAll(string mountPoint, string operatingSystemPath)
        {
            throw new NotFiniteNumberException();
        }

        public void WriteRestoredAgentRegistrySettings(
            string mountPoint,
            string registryKeyPath,
            string registryHivePath,
            string objectName,
            object instance,
            OperatingSystemFamily operatingSystemFamily,
            ProcessorArchitecture processorArchitecture)
        {
            UInt32 majorGuestSystemVersion;
            UInt32 minorGuestSystemVersion;
            P2VPostprocessor.GetSystemVersionFromSystemFamily(operatingSystemFamily, processorArchitecture, out majorGuestSystemVersion, out minorGuestSystemVersion);
        }

        public void CleanupDisksInRegistry(string mountPoint, string operatingSystemPath)
        {
            throw new NotImplementedException();
        }

        private static string GetPostProcessingLogFileName(Guid tevoGuid, string mountPoint)
        {
            // The doubled braces print literal braces around the GUID. For example, mount point
            // "C:" gives "C:\System Volume Information\AALog_{guid}_00000000.log", with the GUID
            // in its default hyphenated form. The mount point is used as given, so it should not
            // end in a backslash.
            return string.Format(
                CultureInfo.InvariantCulture,
                "{0}{1}{2}{{{3}}}_00000000.log",
                mountPoint,
                @"\System Volume Information",
                @"\AALog_",
                tevoGuid);
        }

        private static void GetSystemVersionFromSystemFamily(OperatingSystemFamily operatingSystemFamily, ProcessorArchitecture processorArchitecture, out uint majorVersion, out uint minorVersion)
        {
            majorVersion = 0;
            minorVersion = 0;
        }
    }
}
