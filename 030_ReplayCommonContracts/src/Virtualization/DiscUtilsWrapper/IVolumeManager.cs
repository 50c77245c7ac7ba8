/*
 * Enumerates logical volumes, plus the stream extents that hold metadata sectors.
 */
using System.Collections.Generic;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IVolumeManager
    {
        IEnumerable<ILogicalVolumeInfo> GetLogicalVolumes();
        IEnumerable<IStreamExtent> GetMetadataSectors();
    }
}
