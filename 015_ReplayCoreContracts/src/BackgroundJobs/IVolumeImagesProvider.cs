/*
 * Exposes volume images as a sequence for enumeration only.
 */
using System.Collections.Generic;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.BackgroundJobs
{
    public interface IVolumeImagesProvider
    {
        IEnumerable<IVolumeImage> VolumeImages { get; }
    }
}
