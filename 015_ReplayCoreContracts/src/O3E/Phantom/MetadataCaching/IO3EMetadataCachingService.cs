/*
 * Declares the metadata cache behind a repository and its snapshots. It stores snapshot
 * specifications, full and light volume image headers, and short per-device snapshot descriptions
 * with their creation state. Entries can be added or updated one at a time, or changed through the
 * created and deleted notification methods. The whole cache can be dropped or deleted.
 */
using System;
using System.Collections.Generic;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.O3E.Phantom.SnapshotMetadata;

namespace Replay.Core.Contracts.O3E.Phantom.MetadataCaching
{
	/// <summary>
	/// Independent from repository.
	/// Allows managing the repository cache in the position of the repository owner.
	/// Is used by the repository class itself, the volume snapshots and the IO3E controlling the repository.
	/// </summary>
	public interface IO3EMetadataCachingService : IDisposable
	{
		/// <summary>
		/// Keyed by agent id, driver volume id and epoch, with a creation state from
		/// O3EVolumeSnapshotCreationState recorded per device.
		/// </summary>
		void UpdateVeryShortSnapshotDescription(Guid agentId, Guid driverVolumeId, uint epochNumber, O3EVolumeSnapshotCreationState state, IO3EDevice device);
		uint GetSnapshotsCountInDevice(IO3EDevice device);
		IList<O3EVeryShortSnapshotDescription> GetSnapshotDescriptions(IO3EDevice device);
		IList<O3EVolumeSnapshotSpecification> GetSnapshotSpecifications();
		IList<VolumeImageHeaderLight> GetSnapshotHeadersLight();
		IList<VolumeImageHeader> GetSnapshotHeaders();
		/// <summary>
		/// Clears only the creation-state data for one device. Compare DropMetadataCache and
		/// DeleteMetadataCache, which act on the whole cache.
		/// </summary>
		void DropSnapshotCreationsStatesCache(IO3EDevice device);

		O3EVolumeSnapshotSpecification GetVolumeSnapshotSpecification(string snapshotName);

		void AddSpecification(O3EVolumeSnapshotSpecification specification);
		void UpdateSpecification(O3EVolumeSnapshotSpecification specification);

		/// <summary>
		/// Both header kinds are fetched by snapshot name, like GetVolumeSnapshotSpecification.
		/// </summary>
		VolumeImageHeader GetVolumeImageHeader(string snapshotName);
		VolumeImageHeaderLight GetVolumeImageHeaderLight(string snapshotName);

		void UpdateVolumeImageHeader(VolumeImageHeader volumeImageHeader);
		void UpdateVolumeImageHeaderLight(VolumeImageHeaderLight volumeImageHeaderLight);

		void AddVolumeImageHeader(VolumeImageHeader volumeImageHeader);
		void AddVolumeImageHeaderLight(VolumeImageHeaderLight volumeImageHeaderLight);

		void DeleteMetadataCache();

		void DropMetadataCache();

		/// <summary>
		/// A creation passes a specification and a full header but no light header, unlike the
		/// deletion notifications below.
		/// </summary>
		void OnNewVolumeSnapshotCreated(O3EVolumeSnapshotSpecification specification, VolumeImageHeader volumeImageHeader);

		void OnVolumeSnapshotDeleted(
			O3EVolumeSnapshotSpecification specification,
			VolumeImageHeader volumeImageHeader,
			VolumeImageHeaderLight volumeImageHeaderLight);

		/// <summary>
		/// The batch form of OnVolumeSnapshotDeleted, taking three separate sequences instead of
		/// one tuple per snapshot.
		/// </summary>
		void OnVolumeSnapshotsDeleted(
			IEnumerable<O3EVolumeSnapshotSpecification> specifications,
			IEnumerable<VolumeImageHeader> volumeImageHeaders,
			IEnumerable<VolumeImageHeaderLight> volumeImageHeadersLight);
	}
}
