/*
 * Exposes VolumePhysicalOffset entries through an ICollection, which permits adding and removing
 * entries.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IVolumePhysicalOffsets
    {
        ICollection<VolumePhysicalOffset> PhysicalOffsets { get; }
    }
}
