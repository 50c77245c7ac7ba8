using System.Collections.Generic;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Mounts;

namespace Replay.Common.Contracts.VirtualDiskDriver
{
    /// <summary>
    /// Validates mountability of volume images.
    /// </summary>
    public interface IVolumeImageMountabilityValidator
    {
        /// <summary>
        /// Validates if a volume image is mountable for a given mount type.
        /// The latest and rollup points become mounted to iSCSI target only if
        /// there is no other mount already mounted to the iSCSI target volume.
        /// Mount for preview has no limitations in mountability.
        /// </summary>
        /// <param name="volumeImageId">Volume image id.</param>
        /// <param name="mountType">Requested mount type.</param>
        /// <param name="mounts">Current mounts.</param>
        /// <returns>True if volume image is mountable, otherwise false.</returns>
        bool Validate(string volumeImageId, MountType mountType, IEnumerable<IVirtualDiskDriverMount> mounts);

        /// <summary>
        /// Validates if a volume image is mountable for a given mount flags.
        /// </summary>
        /// <param name="volumeImageId">Volume image Id.</param>
        /// <param name="mountFlags">Mount flags.</param>
        /// <param name="mounts">Current mounts.</param>
        /// <returns>True if volume image is mountable, otherwise false.</returns>
        bool Validate(string volumeImageId, MountFlags mountFlags, IEnumerable<IVirtualDiskDriverMount> mounts);

        /// <summary>
        /// Verifies that all volume images chosen for mount exist in this recovery point.
        /// </summary>
        /// <param name="requestMountVolumeIds">volume image ids for mount.</param>
        /// <param name="recoveryPointVolumeIds">recovery point volume image ids.</param>
        void ValidateVolumeImagesExistence(ICollection<string> requestMountVolumeIds, IEnumerable<string> recoveryPointVolumeIds);

        /// <summary>
        /// Validate lockedKeys
        /// </summary>
        void ValidateRecoveryPointLockedKeys(ICollection<string> lockedKeys);

        /// <summary>
        /// Validates the mount pointe
        /// </summary>
        /// <param name="mountPoint">Mount point.</param>
        /// <param name="volumeImagesName">Volume image names.</param>
        /// <param name="mountPaths">Current mounting paths.</param>
        void ValidateMountPoint(string mountPoint, IEnumerable<string> volumeImagesName, IEnumerable<string> mountPaths);

        /// <summary>
        ///  Checks share name for correspondence to all rules.
        /// </summary>
        void ValidateShareName(string shareName);

        /// <summary>
        ///  Checks allowed group name for correspondence to all rules.
        /// </summary>
        void ValidateAllowedGroupName(string groupName);

        /// <summary>
        /// Verifies if volume images are mountable for iSCSI target.
        /// </summary>
        /// <param name="mountType">Requested mount type.</param>
        /// <param name="volumeImageIds">Requested for mount volume image ids.</param>
        /// <param name="mounts">List of already mounted mounts.</param>
        void VerifyVolumeImagesMountability(MountType mountType, IEnumerable<string> volumeImageIds, IEnumerable<IVirtualDiskDriverMount> mounts);

        /// <summary>
        /// Validates if OSes are file system compatible.
        /// </summary>
        /// <param name="volumeImagesMetadata">Volume images metadata.</param>
        /// <param name="targetMachineSummaryMetadata">Target machine summary metadata.</param>
        /// <param name="agentMetadata">Agent summary metadata.</param>
        void ValidateFileSystemIsSupportedByOs(IEnumerable<Volume> volumeImagesMetadata,
            ICommonSummaryMetadata targetMachineSummaryMetadata, ICommonSummaryMetadata agentMetadata);

        /// <summary>
        /// Validates if OSes are deduplication compatible.
        /// </summary>
        /// <param name="volumeImagesMetadata">Volume images metadata.</param>
        /// <param name="targetMachineSummaryMetadata">Target machine metadata.</param>
        /// <param name="agentMetadata">Agent summary metadata.</param>
        void ValidateDeduplicationCompatibility(IEnumerable<Volume> volumeImagesMetadata,
            ICommonSummaryMetadata targetMachineSummaryMetadata, ICommonSummaryMetadata agentMetadata);

        /// <summary>
        /// Validates if single instance storage is compatible with target machine.
        /// </summary>
        /// <param name="volumeImagesMetadata">Volume images metadata.</param>
        /// <param name="targetMachineSummaryMetadata">Target machine metadata.</param>
        void ValidateSisCompatibility(IEnumerable<Volume> volumeImagesMetadata,
            ICommonSummaryMetadata targetMachineSummaryMetadata);
    }
}
