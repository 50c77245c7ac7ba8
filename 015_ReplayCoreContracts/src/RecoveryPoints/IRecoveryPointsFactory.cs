/*
 * Creates a recovery point from agent, repository, creation time and images;
 * duplicatedVolumeImages is optional and defaults to null.
 */
using System;
using System.Collections.Generic;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointsFactory
    {
        IRecoveryPoint Create(Guid agentId, Guid repositoryId, DateTime createTimestamp, IEnumerable<IVolumeImage> volumeImages, IList<IVolumeImage> duplicatedVolumeImages = null);
    }
}
