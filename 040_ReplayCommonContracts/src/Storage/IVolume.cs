/*
 * Volume contract for cluster-level reading: size in clusters, bitmaps of allocated and bad
 * clusters, a range check for bad clusters, and an asynchronous StartRead alongside a settable
 * INativeIOReader.
 */
using System;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Contracts.Buffers;
using System.Threading.Tasks;

namespace Replay.Common.Contracts.Storage
{
    public interface IVolume : IDisposable
    {
        ulong BytesPerCluster { get; }

        ulong TotalClusters { get; }

        ulong PartitionSize { get; }

        IBitmap BadClusters { get; }

        INativeIOReader Reader { get; set; }

        bool ContainsBadClusters(ulong offset, ulong length);

        IBitmap GetAllocatedClusters();

        Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetInBuffer, ulong readOffset, ulong length, object state);

        /// <summary>
        /// CloseForReading and IsClosedForReading come as a pair, so callers can end reading and
        /// test that state before starting another read.
        /// </summary>
        void CloseForReading();

        bool IsClosedForReading();

    }
}
