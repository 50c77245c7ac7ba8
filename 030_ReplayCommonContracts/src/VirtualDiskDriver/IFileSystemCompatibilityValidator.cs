using System;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.VirtualDiskDriver
{
    /// <summary>
    /// Validates file system compatibility for mounting agent volumes to target machine.
    /// </summary>
    public interface IFileSystemCompatibilityValidator
    {
        /// <summary>
        /// Validates if volume's file system is compatible with target machines OS (via OS file system support).
        /// </summary>
        /// <param name="volumeImageMetadata">Volume image metadata.</param>
        /// <param name="targetMachineSummaryMetadata">Target machine metadata.</param>
        /// <param name="agentMetadata">Agent summary metadata.</param>
        /// <returns>True if file system of a volume is compatible with target machines OS file system support.</returns>
        bool IsVolumeFileSystemCompatible(Volume volumeImageMetadata, ICommonSummaryMetadata targetMachineSummaryMetadata, ICommonSummaryMetadata agentMetadata);

        /// <summary>
        /// Validates if volume's file system is compatible with deduplication (for targetmachine and agent oses).
        /// Target machine's OS and Agent's OS support deduplication (disregarding installed features) and volume's file system is NTFS.
        /// </summary>
        /// <param name="volumeImageMetadata">Volume image metadata.</param>
        /// <param name="targetMachineSummaryMetadata">Target machine metadata.</param>
        /// <param name="agentMetadata">Agent summary metadata.</param>
        /// <returns>True if file system of a volume is compatible with deduplication for targetmachine and agent oses.</returns>
        bool IsVolumeDeduplicationCompatible(Volume volumeImageMetadata, ICommonSummaryMetadata targetMachineSummaryMetadata, ICommonSummaryMetadata agentMetadata);

        /// <summary>
        /// Validates if volume's file system is compatible with Single instance storage.
        /// </summary>
        /// <param name="volumeImageMetadata">Volume image metadata.</param>
        /// <param name="targetMachineSummaryMetadata">Target machine metadata.</param>
        bool IsSingleInstanceStorageCompatible(Volume volumeImageMetadata, ICommonSummaryMetadata targetMachineSummaryMetadata);
    }
}
