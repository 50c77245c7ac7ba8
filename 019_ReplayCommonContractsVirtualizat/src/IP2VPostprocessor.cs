/*
 * Contract for changes made to a restored system volume mounted offline at a mount point path. It
 * covers creating and locating a log file by tevoGuid and updating a metadata file with restored
 * and highest epoch numbers. It also covers installing IDE and SCSI drivers and a network run-once
 * step, and setting halt-on-blue-screen and an online-all SAN policy. The rest write agent
 * registry values and clean disk entries from the registry. Several methods also take the
 * operating system path inside that mount point.
 */
using System.Collections.Generic;
using System;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IP2VPostprocessor
    {
        void CreateLogFileForPostProcessingChangesInOfflineVolume(Guid tevoGuid, string mountPoint, FileSystemType fileSystemType);
        void UpdateMetadataFile(string mountPoint, Guid driverId, FileSystemType fileSystemType, uint restoredEpochNumber, uint highestEpochNumber);
        /// <summary>
        /// Returns cluster extents, so callers can tell which clusters the log file occupies in the
        /// offline volume.
        /// </summary>
        ICollection<ClusterExtent> GetLogFileAllocatedClustersInOfflineVolume(Guid tevoGuid, string mountPoint, FileSystemType fileSystemType);
        void InstallVirtualIdeDriver(string mountPoint, string operatingSystemPath);
        void InstallVirtualScsiDriver(string mountPoint, string operatingSystemPath, OperatingSystemFamily operatingSystemFamily, bool is64Bit, StorageBusType busType);
        void InstallNetworkRunOnce(string mountPoint, AgentMetadata metadata);
        void SetHaltOnBlueScreen(string mountPoint, string operatingSystemPath);
        void SetSanPolicyOnlineAll(string mountPoint, string operatingSystemPath);
        void WriteRestoredAgentRegistrySettings(string mountPoint, string registryKeyPath, string registryHivePath, string objectName,
            object instance, OperatingSystemFamily operatingSystemFamily, ProcessorArchitecture processorArchitecture);
        void CleanupDisksInRegistry(string mountPoint, string operatingSystemPath);
    }
}
