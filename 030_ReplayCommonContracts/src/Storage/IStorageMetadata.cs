/*
 * A disposable view of disks, volumes and inaccessible volumes, tied to its IStorageService.
 * Refresh rebuilds the view with the same four flags that IStorageService.GetMetadata takes, and
 * RemoveVolume drops one entry from it.
 */
namespace Replay.Common.Contracts.Storage
{
    using System;
    using System.Collections.Generic;

    using Replay.Common.Contracts.Metadata.Storage;

    public interface IStorageMetadata : IDisposable
    {
        IStorageService StorageService { get; }
        ICollection<IDiskMetadata> Disks { get; }
        ICollection<IVolumeMetadata> Volumes { get; }
        ICollection<VolumeName> InaccessibleVolumes { get; }
        void RemoveVolume(IVolumeMetadata volume);
        void Refresh(bool includeReplayVirtualDisks, bool includeNonSnapableVolumes, bool force = false, bool autoMount = false);
        string PrettyPrint();
    }
}
