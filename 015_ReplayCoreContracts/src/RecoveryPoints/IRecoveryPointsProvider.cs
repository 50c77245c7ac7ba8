/*
 * Read-side access to local and cloud recovery points and volume images. Local points are queried
 * per agent or per repository, and cloud points by core and agent. Single items are looked up by
 * string id, composite key or predicate. Events report points added, added to storage and deleted,
 * and volume images deleted. A withoutBlocking flag, false by default, recurs across the query and
 * lookup calls.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
	using System;
	using System.Collections.Generic;
	using CloudStorage;
	using global::Cloud.Common.Contracts.Storage;
	using Replay.Common.Contracts.Metadata;
	using Repositories;
	using Replay.Common.Contracts.Metadata.Storage;

	public interface IRecoveryPointsProvider
	{
		event EventHandler<RecoveryPointEventArgs> RecoveryPointAdded;
		event EventHandler<RecoveryPointEventArgs> RecoveryPointAddedToStorage;
		event EventHandler<RecoveryPointEventArgs> RecoveryPointDeleted;
		event EventHandler<VolumeImageEventArgs> VolumeImageDeleted;

		IEnumerable<IVolumeImage> VolumeImages { get; }
		IEnumerable<Guid> LoadedAgents { get; }

		/// <summary>
		/// Both withoutBlocking and queryAll are opt-in, so callers that pass only agentId get both
		/// as false.
		/// </summary>
		IRecoveryPointsDictionary<IRecoveryPoint> QueryRecoveryPoints(Guid agentId, bool withoutBlocking = false, bool queryAll = false);
		IRecoveryPointsDictionary<IRecoveryPoint> QueryRecoveryPoints(IRepository repository, bool withoutBlocking = false);
		/// <summary>
		/// Unlike the repository overload above, this one has no withoutBlocking flag and includes
		/// hidden points.
		/// </summary>
		IRecoveryPointsDictionary<IRecoveryPoint> QueryRecoveryPointsIncludingHidden(IRepository repository);
		IRecoveryPointsDictionary<ICloudRecoveryPoint> QueryCloudRecoveryPoints(Guid coreId, Guid agentId);
		/// <summary>
		/// Uses the same keys as QueryCloudRecoveryPoints, narrowed by the from and unto DateTime
		/// pair.
		/// </summary>
		IRecoveryPointsDictionary<ICloudRecoveryPoint> QueryCloudRecoveryPointsRange(Guid coreId, Guid agentId, DateTime from, DateTime unto);

		/// <summary>
		/// GetRecoveryPoint, SafeGetRecoveryPoint and FindRecoveryPoint take the same parameters.
		/// The contract does not state how each treats an unknown id, so check the implementation
		/// before swapping one for another.
		/// </summary>
		IRecoveryPoint GetRecoveryPoint(string id, bool withoutBlocking = false);
		IRecoveryPoint SafeGetRecoveryPoint(string id, bool withoutBlocking = false);
		ICloudRecoveryPoint GetCloudRecoveryPoint(RecoveryPointId id,  bool forceCacheUpdate=false);

		ICloudRecoveryPoint FindLastTransferredCloudRecoveryPoint(Guid coreId, Guid agentId);
		ICloudRecoveryPoint FindLastReplicatedCloudRecoveryPoint(Guid coreId, Guid agentId, Guid repositoryId);

		IRecoveryPoint FindRecoveryPoint(string id, bool withoutBlocking = false);
		/// <summary>
		/// Composite key of agent, driver, number and repository; the cloud overload further down
		/// swaps repositoryId for coreId.
		/// </summary>
		IVolumeImage FindVolumeImage(Guid agentId, Guid driverId, UInt32 number, Guid repositoryId);
		IVolumeImage FindVolumeImage(string id);
		IVolumeImage FindVolumeImageByReallyUniqueId(string uniqueId);
		ICloudVolumeImage FindCloudVolumeImage(VolumeImageId id);
		ICloudVolumeImage FindCloudVolumeImageByRecoveryPoint(Guid coreId, Guid agentId, RecoveryPointId recoveryPointId, VolumeImageId id);
		ICloudVolumeImage FindCloudVolumeImage(Guid coreId, Guid agentId, Guid driverId, UInt32 number);
		IEnumerable<IVolumeImage> FindVolumeImages(Func<IVolumeImage, bool> predicate);
		/// <summary>
		/// Counterpart of FindVolumeImages over duplicated images, the kind
		/// IRecoveryPointsStorage.AddDuplicatedVolumeImage adds.
		/// </summary>
		IEnumerable<IVolumeImage> FindDuplicatedVolumeImages(Func<IVolumeImage, bool> predicate);
		IEnumerable<IVolumeImage> FindVolumeImages(Guid driverId);
		IVolumeImage GetLatestVolumeImageForAgent(Guid agentId, VolumeName volumeName);

		bool AgentHasRecoveryPoints(Guid agentId);
		bool RepositoryHasRecoveryPoints(Guid repositoryId);
		bool HasEncryptionKey(string encryptionKeyId);
		/// <summary>
		/// Takes no agent or repository id, so the answer is not scoped by either.
		/// </summary>
		bool IsEC2Instance(bool withoutBlocking = false);
	}
}
