/*
 * A writable store built on IRecoveryPointsProvider that adds points and images, and hides, shows
 * or removes them per repository. The notifyOnRecoveryPointAdded flags let a caller add without
 * notifying and then call NotifyOnRecoveryPointAdded separately.
 */
using System;

namespace Replay.Core.Contracts.RecoveryPoints
{
	using Repositories;

	public interface IRecoveryPointsStorage : IRecoveryPointsProvider
	{
		void Add(IRecoveryPoint recoveryPoint, bool notifyOnRecoveryPointAdded);
		void AddDuplicatedVolumeImage(IVolumeImage volumeImage);
		void RemoveForRepository(Guid repositoryId);
		void AddVolumeImage(IVolumeImage image, bool notifyOnRecoveryPointAdded = false);
		void NotifyOnRecoveryPointAdded(IRecoveryPoint rp);
		void HideForRepository(Guid repositoryId);
		void ShowForRepository(Guid repositoryId);
	}
}
