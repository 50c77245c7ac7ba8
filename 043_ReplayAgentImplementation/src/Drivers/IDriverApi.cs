/*
 * Groups the driver calls the agent relies on. For an offline volume found by mount point, it
 * reads and writes epoch numbers and flags. It also reports both filter driver versions, queries
 * and updates a volume's information, and switches its logging on or off. It lists and deletes log
 * files, and runs a snapshot lifecycle keyed by device path that ends in a bitmap of changed
 * blocks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Implementation.Drivers;
using Replay.Common.Containers.Implementation.Collections;

namespace Replay.Agent.Implementation.Drivers
{
	public interface IDriverApi
	{
		void SetEpochNumbersInOfflineVolume(String mountPoint, EpochNumbers newEpochNumbers);
		EpochNumbers GetEpochNumbersInOfflineVolume(String mountPoint);

		DriverMetadataFlags GetFlagsInOfflineVolume(String mountPoint);
		void SetFlagsInOfflineVolume(String mountPoint, DriverMetadataFlags flags);
		void SetFailoverFileClean(String mountPoint);

		Version GetFileSystemFilterDriverVersion();
		Version GetVolumeFilterDriverVersion();

		VolumeInformation QueryVolume(VolumeName volumeName);
		void SetVolumeInformation(VolumeName volumeName, SetVolumeInformationFlags flags, UInt32 restoredEpoch, UInt32 epochNumber, UInt32 previousEpoch);

		void EnableVolumeLogging (VolumeName volumeName, UInt32 epoch, Boolean generateNewGuid);
		void DisableVolumeLogging(VolumeName volumeName);

		void SetVolumeShutdownStateClean(VolumeName volumeName);

		/// <summary>
		/// Takes both the live and the snapshot volume names, as DeleteLogs does.
		/// </summary>
		ICollection<String> GetVolumeLogFiles(VolumeInformation volumeInformation, VolumeName volumeName, VolumeName snapshotVolumeName);

		void DeleteLogs(VolumeName volumeName, VolumeName snapshotVolumeName);

        /// <summary>
        /// isIncremental defaults to false, so a plain call requests a non-incremental snapshot.
        /// </summary>
        string RequestSnapshot(String devicePath, Boolean isIncremental = false);

		BlockSnapDevice GetSnapshotForDevice(String devicePath);

        Boolean HasSnapshotActive(String devicePath);

        void CompleteSnapshot(String devicePath);

        void CancelSnapshot(String devicePath);

        IBitmap GetChangedBlocksForSnapshot(String devicePath, UInt32 sectorSize, UInt64 totalSectorsInPart);
	}
}
