/*
 * Volume metadata that keeps a link back to its volume image.
 */
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Storage;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointVolumeMetadata : IVolumeMetadata
    {
        IVolumeImage VolumeImage { get; }
    }
}
