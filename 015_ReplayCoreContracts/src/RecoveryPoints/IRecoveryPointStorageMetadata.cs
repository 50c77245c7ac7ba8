/*
 * Storage metadata for a set of volume images, exposing them alongside disk and volume metadata.
 * GetMetadataForVolumeImage maps one image to its volume entry. The object is IDisposable, so
 * whoever holds it must dispose it.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Storage;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointStorageMetadata : IStorageMetadata, IDisposable
    {
        IEnumerable<IVolumeImage> VolumeImages { get; }
        IEnumerable<IRecoveryPointDiskMetadata> Disks { get; }
        IEnumerable<IRecoveryPointVolumeMetadata> Volumes { get; }

        IRecoveryPointVolumeMetadata GetMetadataForVolumeImage(IVolumeImage volumeImage);
    }

}
