/*
 * Dedupe volume statistics: counts of hits, misses and false positives, I/O bandwidth and latency
 * figures, and per-file-system statistics in a read-only collection.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
	using System.Collections.ObjectModel;

	public interface IVolumeStatistics
    {
        /// <summary>
        /// CompressionRatio is the one settable member.
        /// </summary>
        double CompressionRatio { get; set; }

        ulong DedupeHits { get; }

        ulong DedupeFalsePositives { get; }

        ulong DedupeMisses { get; }

        ReadOnlyCollection<IFileSystemStatistics> FileSystemStats { get; }

        double IopBandwidth { get; }

        double IopLatency { get; }

        double IopReadBandwidth { get; }

        double IopReadLatency { get; }

        double IopWriteBandwidth { get; }

        double IopWriteLatency { get; }
    }
}
