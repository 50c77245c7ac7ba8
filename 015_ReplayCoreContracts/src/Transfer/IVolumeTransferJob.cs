namespace Replay.Core.Contracts.Transfer
{
    using System.Threading.Tasks;

    using Common.Contracts.Metadata.Storage;
    using Common.Contracts.Virtualization.HyperV;

    using RecoveryPoints;

    using Agent.Contracts.Transfer;

    using BackgroundJobs;
    using System;

    /// <summary>
    /// Volume transfer job contract.
    /// </summary>
    public interface IVolumeTransferJob : IChildBackgroundJob    
    {
        /// <summary>
        /// Volume name associated with transfer job.
        /// </summary>
        VolumeName VolumeName { get; }

        /// <summary>
        /// Volume image the job is based on.
        /// </summary>
        IVolumeImage VolumeImage { get; }

        /// <summary>
        /// Start determing data to send.
        /// </summary>
        /// <returns>Task of start determing data to send.</returns>
        Task StartDeterminingDataToSend();

        /// <summary>
        /// Start transferring data.
        /// </summary>
        /// <returns>Task of start determing data to send.</returns>
        Task StartTransferringData();

        /// <summary>
        /// Fail transferring job.
        /// </summary>
        /// <param name="failureReasonException">Exception that cause the failure.</param>
        void FailTransferJob(Exception failureReasonException);

        /// <summary>
        /// Read driver metadata from remote agent.
        /// </summary>
        /// <returns>Driver metadata information.</returns>
        DriverMetadata ReadDriverMetadata();

        /// <summary>
        /// Gets files, requested user for HyperV volume.
        /// </summary>
        /// <returns>Collection of HyperV volume files, requested by user.</returns>
        VolumeFilesCollection GetRequestedVolumeFiles();
    }
}
