/*
 * Contract for a disposable worker that takes volumes and disks and has Prepare and Start steps.
 * It exposes an overall task plus per-volume and per-disk tasks, byte totals for progress, and a
 * fault flag with the collected exceptions.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Contracts.VolumesAndDisksWorker
{
    public interface IVolumesAndDisksWorker : IDisposable
    {
        Task WorkerTask { get; }

        ulong TotalBytesToProcess { get; }

        ulong TotalBytesProcessed { get; }

        bool IsFaulted { get; }

        AggregateException GetFaultExceptions();

        Task GetVolumeWorkerTask(IVolumeMetadata volumeMetadata);

        Task GetDiskWorkerTask(IDiskMetadata diskMetadata);

        void AddVolume(IVolumeMetadata volumeMetadata);

        void AddDisk(IDiskMetadata diskMetadata);

        void Prepare();

        void Start();
    }
}
