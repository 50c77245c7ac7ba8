using System.Collections.Generic;
using System.Threading;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Repositories
{
    /// <summary>
    /// Additional interface to a repository intented to be implemented by all V2E and ODD repositories.
    /// </summary>
    public interface IOcarinaRepository
    {
        /// <summary>
        /// Reanimate all the DVM virtual disks.
        /// Calling this bypasses the cache so WeakRepository impl must look it up by ID explicitly.
        /// </summary>
        void Reanimate();

        /// <summary>
        /// Checks the physical devices of the repository. Sets the status to Error if there is critical error.
        /// Sets the status to partial failure if non-critical errors. Currently only used for V2E and DVM repository.
        /// </summary>
        void VerifyAvailability();

        /// <summary>
        /// Reanimate all the DVM virtual disks by using the images in images in memory.
        /// This function is meant to be used immediately after conversion and after the first V2E Ocarina repository has been created.
        /// </summary>
        /// <param name="imagesInMemory">In-memory images</param>
        /// <param name="willRunMaintenance">Whether this is part of the maintenance process (only relevant for ODD)</param>
        /// <param name="cancellationToken">The cancellation token used to cancel this operation.</param>
        void Reanimate(IList<IVolumeImage> imagesInMemory, bool willRunMaintenance, CancellationToken cancellationToken);

        /// <summary>
        /// Can enable or disable loading snapshot via fast cache which only works for rpfs repository.
        /// </summary>
        bool CanLoadSnapshotsFromFastCache { get; set; }
    }
}
