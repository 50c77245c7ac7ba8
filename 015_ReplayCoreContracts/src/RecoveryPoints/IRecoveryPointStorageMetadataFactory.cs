/*
 * Builds IRecoveryPointStorageMetadata from volume images and agent metadata; the result is
 * IDisposable, so the caller owns it.
 */
using Replay.Common.Contracts.Metadata;
using System.Collections.Generic;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointStorageMetadataFactory
    {
        IRecoveryPointStorageMetadata GetStorageMetadata(IEnumerable<IVolumeImage> volumeImages, AgentMetadata agentMetadata);
    }
}
