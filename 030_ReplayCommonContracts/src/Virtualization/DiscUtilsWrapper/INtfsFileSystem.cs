/*
 * An NTFS file system that adds cluster size and count, the cluster bitmap as a byte sequence,
 * adjustable listing options, single-file deletion, and mapping a path to an array of Range
 * values.
 */
using System.Collections.Generic;


namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface INtfsFileSystem : IDiscFileSystem
    {
        long ClusterSize { get; }

        long TotalClusters { get; }

        IEnumerable<byte> ClusterBitmap { get; }

        INtfsOptions NtfsOptions { get; }

        void DeleteFile(string path);

        Range[] PathToClusters(string path);
    }
}
