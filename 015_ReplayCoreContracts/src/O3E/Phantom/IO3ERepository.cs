/*
 * Declares the repository contract that Core uses for an O3E store, extending IRepository and
 * IOcarinaRepository. It exposes configuration, version and statistics snapshots, storage group
 * lists, and the VolumeSnapshotRegistry and MetadataCachingService that hold per-snapshot state.
 * Alongside these it offers verification, bitmap queries and a raw direct-replication builder.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Contracts;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Core.Contracts.O3E.Phantom.MetadataCaching;
using Replay.Core.Contracts.RecoveryPoints;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;
using Replay.Core.Contracts.Repositories;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// An interface exposing O3E repository functionality
	/// which is used by Core.
	/// </summary>
	public interface IO3ERepository : IRepository, IOcarinaRepository
	{
		string RootFolderPath { get; }

		O3ERepositoryConfiguration Configuration { get; }

		O3ERepositoryInfo RepositoryInfo { get; }
		O3ERepositoryInfo RepositoryInfoLight { get; }

		O3EServerVersionInfo ServerVersionInfo { get; }
		O3EPluginVersionInfo PluginVersionInfo { get; }

		O3ERepositoryStatistics NativeO3EStatistics { get; }

		IEnumerable<O3EStorageGroupInfo> StorageGroupsInfo { get; }
		IEnumerable<O3EStorageGroupInfo> StorageGroupsInfoOrDefaults { get; }

		IO3EVolumeSnapshotRegistry VolumeSnapshotRegistry { get; }
		IO3EMetadataCachingService MetadataCachingService { get; }
		O3ELibraryConfiguration LibraryConfiguration { get; }
		O3ECredentials Credentials { get; }
		O3ERepositoryPath RepositoryPath { get; }
		ServerState ServerState { get; }

		void SetStatusServerMaintenance();
		/// <summary>
		/// Compares the caller's in-memory volume images against the repository. The token allows a
		/// long check to be abandoned.
		/// </summary>
		void VerifyRecoveryPointsCount(IList<IVolumeImage> imagesInMemory, System.Threading.CancellationToken cancellationToken);
		void SetRepositoryName(string newName);
		/// <summary>
		/// The progress callback here is Action&lt;uint, uint&gt;, but
		/// IO3EVolumeSnapshotRegistry.VerifyIntegrity takes a ProgressCallback, so forwarding
		/// between them needs a conversion.
		/// </summary>
		void VerifyIntegrity(System.Threading.CancellationToken cancellationToken, Action<string> resolveAndDelete, Action<uint, uint> progressCallback);
		void VerifyReadingData(System.Threading.CancellationToken cancellationToken, Action<uint, uint> progressCallback);
		O3EVersionInfo GetSnapshotVersionInfo(string snapshotName);
		/// <summary>
		/// Snapshots are addressed by agent id, volume driver id and epoch, the same key as the
		/// registry's FindSnapshotByAgentIdDriverIdEpoch.
		/// </summary>
		IBitmap GetVolumeSnapshotTransferredBlocks(Guid agentId, Guid volumeDriverId, uint epoch);
		/// <summary>
		/// Takes a second epoch, previousEpoch, in addition to the agent, driver and epoch key used
		/// by GetVolumeSnapshotTransferredBlocks.
		/// </summary>
		IBitmap GetVolumeSnapshotMigratedBlocks(Guid agentId, Guid volumeDriverId, uint epoch, uint previousEpoch);
		void SetEncryptionPassphrase(string passphrase);

		IO3EOnlyDirectVolumeSnapshotRawBuilder CreateRawVolumeImageBuilderO3EDirectReplication(VolumeImageBuilderParameters builderParameters);

		/// <summary>
		/// Declared as a started/finished pair, mirroring the identical pair on
		/// IO3EVolumeSnapshotRegistry.
		/// </summary>
		void NotifySnapshotDeletionStarted();
		void NotifySnapshotDeletionFinished();
	}
}
