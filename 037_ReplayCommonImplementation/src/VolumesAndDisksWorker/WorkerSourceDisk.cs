using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.VolumesAndDisksWorker
{
    /// <summary>
    /// Base class for all disk carriers that is used in <see cref="VolumesAndDisksWorker{TSourceDisk,TSourceVolume}"/>.
    /// Worker calls dispose on it so it must derive from IDisposable and handle deallocation if needed.
    /// </summary>
    public class WorkerSourceDisk : IDisposable
    {
        /// <summary>
        /// Metadata of associated disk
        /// </summary>
        public IDiskMetadata Metadata { get; set; }

        /// <summary>
        /// Assigned by AddDisk. It completes when the disk is canceled or faulted, or when a
        /// derived worker sets a result.
        /// </summary>
        public TaskCompletionSource<object> WorkerTaskCompletionSource { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Empty here; derived carriers release their own resources by overriding this.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
