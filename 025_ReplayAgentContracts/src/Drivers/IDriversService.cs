/*
 * Declares the agent's access to the volume driver. It reports whether the driver is loaded, its
 * version and its bytes per block. It offers three OpenVolume overloads that add either a VSS
 * suitability flag or a shadow copy volume, and get and set pairs for epoch numbers and metadata
 * flags, each addressed by mount point.
 */
using System;
using Replay.Common.Contracts.Drivers;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;

namespace Replay.Agent.Contracts.Drivers
{
	public interface IDriversService
	{
		bool AreDriversLoaded { get; }

		Version Version { get; }

		uint BytesPerBlock { get; }

		IDriverVolume OpenVolume(VolumeName volumeName, IStorageMetadata storageMetadata);

		IDriverVolume OpenVolume(VolumeName volumeName, IStorageMetadata storageMetadata, bool isVolumeSuitableForVss);

		IDriverVolume OpenVolume(VolumeName volumeName, VolumeName shadowCopyVolume, IStorageMetadata storageMetadata);

		void SetEpochNumbers(string mountPoint, EpochNumbers newEpochNumbers);

		EpochNumbers GetEpochNumbers(string mountPoint);

		DriverMetadataFlags GetFlagsInOfflineVolume(string mountPoint);

		void SetFlagsInOfflineVolume(string mountPoint, DriverMetadataFlags driverMetadataFlags);

		void SetFailoverFileClean(string mountPoint);
	}
}
