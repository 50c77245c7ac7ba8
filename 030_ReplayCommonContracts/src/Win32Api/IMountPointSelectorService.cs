/*
 * Lists volumes that have mount points and picks the mount point for a path; that list, if already
 * fetched, can be passed in so it is reused.
 */
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Win32Api
{
    public interface IMountPointSelectorService
    {
        IEnumerable<Volume> GetVolumesWithMountPoints();
        string GetMountPointForPath(string path, IEnumerable<Volume> volumesWithMountPoints = null);
    }
}
