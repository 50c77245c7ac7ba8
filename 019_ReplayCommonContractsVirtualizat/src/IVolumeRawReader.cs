/*
 * Disposable raw volume reader whose StartRead begins a read at a volume offset and length into a
 * buffer from offsetIntoBuffer, returning a Task of NativeIOOp.
 */
using Replay.Common.Contracts.Storage.Win32Api;
using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVolumeRawReader : IDisposable
    {
        Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetIntoBuffer, ulong offset, ulong length, object state);
    }
}
