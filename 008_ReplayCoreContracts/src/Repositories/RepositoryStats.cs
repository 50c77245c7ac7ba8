using System.Runtime.Serialization;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// This is the stats of the repository.
    /// </summary>
    [DataContract(Name = "reposStats", Namespace = "http://contracts.example/management/api/2010/05")]
    public class RepositoryStats
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryStats"/> class.
        /// </summary>
        public RepositoryStats()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RepositoryStats"/> class.
        /// </summary>
        /// <param name="volumeStatistics">Volume statistics object to populate the contract.</param>
        public RepositoryStats(IVolumeStatistics volumeStatistics)
        {
            // DeduplicationRatio and TotalSavingsRatio are not copied here and stay 0 unless set
            // afterwards.
            this.CompressionRatio = volumeStatistics.CompressionRatio;
            // Hits and misses are raw counts; with 3 hits and 1 miss a hit rate would be 3 / (3 +
            // 1) = 0.75, and both zero would divide by zero.
            this.DedupeHits = volumeStatistics.DedupeHits;
            this.DedupeMisses = volumeStatistics.DedupeMisses;
            // Bandwidth values are operations per second and latency values are microseconds, per
            // the members below.
            this.IopBandwidth = volumeStatistics.IopBandwidth;
            this.IopLatency = volumeStatistics.IopLatency;
            this.IopReadBandwidth = volumeStatistics.IopReadBandwidth;
            this.IopReadLatency = volumeStatistics.IopReadLatency;
            this.IopWriteBandwidth = volumeStatistics.IopWriteBandwidth;
            this.IopWriteLatency = volumeStatistics.IopWriteLatency;
        }

        /// <summary>
        /// Gets or sets the compression ratio.
        /// </summary>
        [DataMember(Name = "compressionRatio")]
        public double CompressionRatio { get; set; }

        /// <summary>
        /// Gets or sets the deduple ratio. (Represents the ratio of the difference divided by the total size w.r.t. compression.)
        /// </summary>
        [DataMember(Name = "deduplicationRatio")]
        public double DeduplicationRatio { get; set; }

        /// <summary>
        /// Gets or sets the total savings ratio. (Represents the ratio of the difference divided by the total size requested.)
        /// </summary>
        [DataMember(Name = "totalSavings")]
        public double TotalSavingsRatio { get; set; }

        /// <summary>
        /// Gets or sets the total number of dedupe hits.
        /// </summary>
        [DataMember(Name = "dedupeHits")]
        public ulong DedupeHits { get; set; }

        /// <summary>
        /// Gets or sets the total number of dedupe misses.
        /// </summary>
        [DataMember(Name = "dedupeMisses")]
        public ulong DedupeMisses { get; set; }

        /// <summary>
        /// Gets or sets the average read-write input/output operations per second.
        /// </summary>
        [DataMember(Name = "iopBandwidth")]
        public double IopBandwidth { get; set; }

        /// <summary>
        /// Gets or sets the average read-write input/output operation latency in microseconds.
        /// </summary>
        [DataMember(Name = "iopLatency")]
        public double IopLatency { get; set; }

        /// <summary>
        /// Gets or sets the average read input/output operations per second.
        /// </summary>
        [DataMember(Name = "iopReadBandwidth")]
        public double IopReadBandwidth { get; set; }

        /// <summary>
        /// Gets or sets the average read input/output operation latency in microseconds.
        /// </summary>
        [DataMember(Name = "iopReadLatency")]
        public double IopReadLatency { get; set; }

        /// <summary>
        /// Gets or sets the average write input/output operations per second.
        /// </summary>
        [DataMember(Name = "iopWriteBandwidth")]
        public double IopWriteBandwidth { get; set; }

        /// <summary>
        /// Gets or sets the average write input/output operation latency in microseconds.
        /// </summary>
        [DataMember(Name = "iopWriteLatency")]
        public double IopWriteLatency { get; set; }
    }
}
