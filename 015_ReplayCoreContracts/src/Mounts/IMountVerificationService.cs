/*
 * Checks whether a set of volume images, identified by id, can be mounted with a given mount type.
 */
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Mounts;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    public interface IMountVerificationService
    {
        void VerifyVolumeImagesMountability(MountType mountType,
            VolumeImageIdsCollection volumeImageIds);
    }
}
