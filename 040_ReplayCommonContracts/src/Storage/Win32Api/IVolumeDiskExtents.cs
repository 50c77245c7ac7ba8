/*
 * Holds the collection of disk extents for one volume.
 */
using System.Collections.Generic;

namespace Replay.Common.Contracts.Storage.Win32Api
{
    public interface IVolumeDiskExtents
    {
        ICollection<IDiskExtent> DiskExtents { get; }
    }
}
