/*
 * Defines the local mount operations in typed form. Agent and repository ids are Guids, dismounts
 * take a VolumeName, listings return live ILocalMount objects and a started mount returns an
 * IBackgroundJob.
 */
using System;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Mounts;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    public interface ILocalMountService
    {
        MountOptions GetMountOptions();
        IEnumerable<ILocalMount> GetMounts();
        IEnumerable<ILocalMount> GetMounts(Guid agentId);
        void DismountAll();
        void DismountAll(Guid agentId);
        void DismountAllForRepository(Guid repositoryId);
        void Dismount(VolumeName mountedVolumeName);
        IBackgroundJob StartMount(LocalMountJobRequest request);
        /// <summary>
        /// Maps each volume image to be mounted to its own subdirectory string, keyed by the image
        /// object rather than by its id.
        /// </summary>
        Dictionary<IVolumeImage, string> GetSubdirectoriesForVolumeImagesToMount(IEnumerable<IVolumeImage> volumeImagesToMount);

        void VerifyVolumeImagesMountability(MountType mountType, IEnumerable<string> volumeImageIds);
        void CleanForRepository(Guid repositoryId);

        IEnumerable<IVirtualDiskDriverMount> GetMountsWithDisplayName();

        string GetMountPathForJob(Guid jobId);
    }
}
