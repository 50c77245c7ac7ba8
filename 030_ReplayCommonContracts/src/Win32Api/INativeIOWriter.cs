/*
 * The write side of INativeIO: set the file size, start a Task-returning write from a buffer at a
 * byte offset with caller state, and flush.
 */
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage.Win32Api;

namespace Replay.Common.Contracts.Win32Api
{
    public interface INativeIOWriter : INativeIO
    {
        void SetFileSize(ulong size);
        Task<NativeIOOp> StartWrite(Containers.Contracts.Buffers.IBuffer<byte> buffer, uint offsetIntoBuffer, ulong offset, ulong length, object state);
        void Flush();
    }
}
