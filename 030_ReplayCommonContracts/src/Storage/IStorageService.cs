/*
 * GetMetadata returns a disposable IStorageMetadata, and all four of its flags default to false.
 * The other methods open volumes by name and disks by metadata, or look up a volume's display name
 * and primary mount point.
 */
namespace Replay.Common.Contracts.Storage
{
    using Replay.Common.Contracts.Metadata.Storage;

    public interface IStorageService
    {
        IStorageMetadata GetMetadata(bool includeReplayVirtualDisks = false, bool includeNonSnapableVolumes = false, bool force = false, bool autoMount = false);
        IVolume OpenVolume(VolumeName name);
        IDisk OpenDisk(IDiskMetadata diskMetadata);
        string GetVolumeDisplayName(VolumeName name);
        string GetVolumePrimaryMountPoint(VolumeName name);
    }
}
