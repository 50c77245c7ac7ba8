/*
 * Describes one recovery point of an agent held in a repository. It exposes identity and
 * timestamps, the volume images it holds and those deleted from it, state flags, and info
 * snapshots from GetInfo and GetSummaryInfo. Three events cover its own deletion and each volume
 * image added or deleted. LockImages takes locks on its images for a purpose given as
 * VolumeImageLockPurposeFlags and returns the lock objects. IsLocked, IsWriteLocked and
 * LockPurposeFlags expose the current lock state.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Collections.Generic;
    using Replay.Core.Contracts.RecoveryPoints.Components;

    public interface IRecoveryPoint
    {
        /// <summary>
        /// Deleted passes the recovery point itself, while the two image events pass the affected
        /// IVolumeImage.
        /// </summary>
        event Action<IRecoveryPoint> Deleted;
        event Action<IVolumeImage> VolumeImageAdded;
        event Action<IVolumeImage> VolumeImageDeleted;

        string Id { get; }
        Guid AgentId { get; }
        Guid RepositoryId { get; }
        DateTime UtcCreateTimestamp { get; }
	    DateTime UtcModifiedTimestamp { get; }
		string DisplayName { get; }
		IEnumerable<IVolumeImage> VolumeImages { get; }
		IEnumerable<IVolumeImage> DeletedVolumeImages { get; }
		/// <summary>
		/// Only key identifiers are exposed here, not the keys themselves.
		/// </summary>
		IEnumerable<string> EncryptionKeysIds { get; }

		RecoveryPointComponentStates State { get; }
        bool IsComplete { get; }
        bool IsHidden { get; }
        bool IsFromEC2Instance { get; }
        bool HasExchangeDatabases { get; }
        bool ExchangeChecksumChecked { get; }
        bool HasOracleDatabases { get; }
        bool OracleIntegrityChecked { get; }
        bool IsFromOrphanedChain { get; }
        bool IsWriteLocked { get; }
        bool IsLocked { get; }
        VolumeImageLockPurposeFlags LockPurposeFlags { get; }

		RecoveryPointInfo GetInfo();
        RecoveryPointSummaryInfo GetSummaryInfo();

		IEnumerable<IVolumeImage> GetAllDependentVolumeImages(bool skipIncremental);
        IEnumerable<IVolumeImage> GetOrphanVolumeImages();
	    VolumeImageComponentPath GetComponentPath(string path);
        void AddImage(IVolumeImage image);

        IEnumerable<IVolumeImageLock> LockImages(VolumeImageLockPurposeFlags lockPurposeFlags);
	}
}
