/*
 * Declares the volume operations built on the replay engine. It mounts a recovery point as a
 * virtual volume and lists, queries and dismounts those volumes. Volumes are restored either in
 * one call or as an instant restore that is started and then monitored, and both ways report
 * through RestoreVolumeCallback. It also queries Cluster Shared Volumes and changes their backup
 * state, reads and writes epochs, flags and epoch metadata on offline volumes, switches volume
 * logging and fetches delta extents. VerifyReplayEngineIsAccessible takes the same engine address,
 * port and credentials as mount and restore.
 */
using System;
using System.Collections.Generic;

using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.TevoLib
{
    public interface ITevoLibWrapper
    {
        Version GetVDiskVersion();
        
        /// <summary>
        /// The engine is reached through a 32-bit address, a 16-bit port, a security provider, a
        /// domain and credentials. The flags here are a ushort, while the restore methods take uint
        /// flags. The mounted volume's GUID name and drive letter come back through the out
        /// parameters.
        /// </summary>
        void MountReplay(
            uint replayEngineAddress,
            ushort port,
            string imageFile,
            uint epoch,
            uint startEpoch,
            ushort flags,
            string linkName,
            string securityProvider,
            string domain,
            string userName,
            string password,
            uint virtualVolumeMaxBlockSize,
            out VolumeName virtualVolumeGuidName,
            out string virtualVolumeDriveLetter);

        IEnumerable<VolumeName> EnumerateVirtualDiskVolumes();

        QueryVolumeOutput QueryVirtualDiskVolume(VolumeName volumeName);

        void DismountVirtualDiskVolume(VolumeName volumeName);

        void DismountAllVirtualDiskVolumes();

        string RestoreVolumeNormal(
            string volume,
            uint address,
            ushort port,
            string volumeImage,
            uint epoch,
            uint startEpoch,
            uint flags,
            uint newNextEpoch,
            string securityProvider,
            string domain,
            string userName,
            string password,
            RestoreVolumeCallback restoreDelegate,
            uint networkTimeoutInSeconds);

        /// <summary>
        /// Instant restore takes two calls: this one returns the replay volume through its out
        /// parameter, and MonitorRestoreVolumeInstant then follows the same volume with a callback.
        /// </summary>
        void StartRestoreVolumeInstant(
            string volume,
            uint address,
            ushort port,
            string volumeImage,
            uint epoch,
            uint startEpoch,
            uint flags,
            uint newNextEpoch,
            string securityProvider,
            string domain,
            string userName,
            string password,
            RestoreVolumeCallback restoreDelegate,
            uint networkTimeoutInSeconds,
            out string replayVolume);

        void MonitorRestoreVolumeInstant(string volume, RestoreVolumeCallback restoreDelegate);

        bool CsvIsPathOnSharedVolume(string volume);
        
        void CsvSetRedirectedMode(string volume, bool value);

        string CsvPrepareSharedVolumeForBackup(string fileName);

        void CsvClearBackupStateForSharedVolume(string fileName);

        IEnumerable<CsvVolumeInfo> CsvEnumVolumes();

        bool CsvInitialize();

        void CsvDeleteConfiguration();

        void CsvNotificationThread();

        string CsvGetVolumePathName(string fileName);

        string CsvGetVolumeNameForVolumeMountPoint(string volumeMountPoint);

        CsvVolumeInfo CsvQueryByName(string volumeMountPoint);

        void SetPreviousEpoch(string volume, uint previousEpoch);

        void SetFailoverFileClean(string volume);

        void EnableVolumeLogging(string volume, uint epoch, bool generateNewGuid);

        void DisableVolumeLogging(string volume);

        void SetVolumeShutdownStateClean(string volume);

        void SetEpochInOfflineVolume(string mountPoint, uint newEpochNumber, uint previousEpochNumber);

        void GetEpochInOfflineVolume(string mountPoint, out uint newEpochNumber, out uint previousEpochNumber);

        byte[] ReadEpochMetadata(string mountPoint);

        uint GetFlagsInOfflineVolume(string mountPoint);

        void SetFlagsInOfflineVolume(string mountPoint, uint flags);

        /// <summary>
        /// Locking and unlocking are separate calls with no disposable handle, so every lock needs
        /// a matching UnlockCsvConfiguration on every path, including failures.
        /// </summary>
        void LockCsvConfiguration();

        void UnlockCsvConfiguration();

        void VerifyReplayEngineIsAccessible(uint address, ushort port, string securityProvider, string domain, string userName, string password);

        IEnumerable<TevoDeltaExtent> GetDeltaExtents(string volume, uint requestedCount);

        bool UseAAVdisk();
    }
}
