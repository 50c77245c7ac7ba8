/*
 * Disposable raw volume writer, the write counterpart of IVolumeRawReader, taking the same buffer,
 * offset, length and state arguments.
 */
using Replay.Common.Contracts.Storage.Win32Api;
using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Common.Contracts.Virtualization
{
    public interface IVolumeRawWriter : IDisposable
    {
        Task<NativeIOOp> StartWrite(IBuffer<byte> buffer, uint offsetIntoBuffer, ulong offset, ulong length, object state);
    }
}
