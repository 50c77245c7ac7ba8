using System;
using System.Collections.Generic;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Common.Contracts;
using Replay.Core.Contracts.O3E.Phantom.MetadataCaching;
using System.Threading;

namespace Replay.Core.Contracts.O3E.Phantom
{
	/// <summary>
	/// Holds every snapshot of one repository; Load must finish before any Find or Get call returns
	/// results.
	/// </summary>
	public interface IO3EVolumeSnapshotRegistry : IDisposable
	{
		string RepositoryName { get; }
		O3ERepositoryId RepositoryId { get; }

		ulong SnapshotsSize { get; }
		/// <summary>
		/// Count and size cover the snapshots this registry has loaded.
		/// </summary>
		ulong SnapshotCount { get; }

		/// <summary>
		/// Post-repository creation (or post Create Single Volume), server version might not be available straight away, so this will be a lazy holder.
		/// Before the agent is paired for basic backup, MetaScan or Migration - we have to check whether the server version/license is sufficient.
		/// </summary>
		Lazy<O3EServerVersionInfo> ServerVersionInfo { get; }

		/// <summary>
		/// Post-repository creation (or post Create Single Volume), plugin version might not be available straight away, so this will be a lazy holder.
		/// Before the agent is paired for basic backup, MetaScan or Migration - we have to check whether the plugin version is sufficient.
		/// </summary>
		Lazy<O3EPluginVersionInfo> PluginVersionInfo { get; }

		/// <summary>
		/// Loads snapshot entries from the repository and reports progress; can be cancelled part
		/// way.
		/// </summary>
		void Load(CancellationToken cancellationToken, ProgressCallback progressCallback);

		IO3EVolumeSnapshot FindSnapshotByName(string snapshotName);
		IO3EVolumeSnapshot FindSnapshotByIdentifier(SnapshotIdentifier snapshotIdentifier);
		IO3EVolumeSnapshot FindSnapshotByAgentIdDriverIdEpoch(Guid agentId, Guid driverId, uint epochNumber);
		IO3EVolumeSnapshot FindSnapshotByScid(ulong scid);

		O3EVersionInfo GetSnapshotVersionInfo(string snapshotName);
		/// <summary>
		/// The outer key is the volume driver id and the inner key the epoch number.
		/// </summary>
		IDictionary<Guid, IDictionary<uint, IO3EVolumeSnapshot>> GetAgentSnapshots(Guid agentId);
		IDictionary<uint, IO3EVolumeSnapshot> GetVolumeSnapshots(Guid agentId, Guid volumeDriverId);
		IEnumerable<Guid> GetStoredAgents();

		/// <summary>
		/// Custom metadata is stored per agent under a name; T must match the type used to write
		/// it.
		/// </summary>
		T ReadAgentCustomMetadata<T>(Guid agentId, string name);
		void WriteAgentCustomMetadata<T>(Guid agentId, string name, T value);

		void VerifyIntegrity(CancellationToken cancellationToken, Action<string> resolveAndDelete, ProgressCallback progressCallback);
		void VerifyReadingData(CancellationToken cancellationToken, ProgressCallback progressCallback);
		void DeleteAllSnapshots();
		void DeleteContainers(O3ERepositoryId repositoryId);
		void WriteCoreInfo(O3ERepositoryCoreInfo coreInfo);
		void WriteCoreSecurityInfo(O3ERepositoryCoreSecurityInfo coreSecurityInfo);
		void AppendRepositoryUsageLog(string message);

		O3ERepositoryCoreSecurityInfo ReadCoreSecurityInfo();
		void WriteRepositoryAgentInfo(O3ERepositoryStoredAgentInfo agentRepoInfo);
		void CleanUpRepositoryAgentInfo(Guid agentId);
		/// <summary>
		/// The online marker is created when the repository is brought online and removed when
		/// taken offline.
		/// </summary>
		void CreateRepositoryOnlineMarkerFile();
		void DeleteRepositoryOnlineMarkerFile();
		/// <summary>
		/// Marks an agent's migration as running so a restart can find unfinished work.
		/// </summary>
		void CreateAgentMigrationInProgressMarkerFile(Guid agentId);
		void DeleteAgentMigrationInProgressMarkerFile(Guid agentId);

		/// <summary>
		/// Calls must pair with NotifySnapshotDeletionFinished.
		/// </summary>
		void NotifySnapshotDeletionStarted();
		void NotifySnapshotDeletionFinished();
	}
}
