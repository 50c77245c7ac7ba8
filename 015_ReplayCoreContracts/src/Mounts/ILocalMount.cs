/*
 * Describes one volume image mounted on the local Core: where and how it is mounted, its network
 * share name, and methods to mount it, dismount it and report it as LocalMountInfo.
 */
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Mounts;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    public interface ILocalMount
    {
        IVolumeImage VolumeImage { get; }
        VolumeName MountedVolume { get; }
        string MountedVolumeDisplayName { get; }
        MountType MountType { get; }
        string NetworkShareName { get; }
        bool IsDismounted { get; }

        LocalMountInfo GetInfo();
        void Dismount();
        void Mount();
    }
}
