/*
 * Base carrier for one source volume: it holds the volume's metadata and the completion source
 * whose task reports the outcome, and subclasses override Dispose(bool).
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.VolumesAndDisksWorker
{
    public class WorkerSourceVolume : IDisposable
    {
        public IVolumeMetadata Metadata { get; set; }

        public TaskCompletionSource<object> WorkerTaskCompletionSource { get; set; }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
