/*
 * Read contract for a disk: StartRead fills a caller's buffer asynchronously and returns a
 * NativeIOOp task, while ReadAndCopy copies a byte range synchronously into a BinaryWriter.
 */
using System;
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Containers.Contracts.Buffers;
using System.IO;
using Replay.Common.Contracts.Win32Api;

namespace Replay.Common.Contracts.Storage
{
    public interface IDisk : IDisposable
    {
        Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetInBuffer, ulong readOffset, ulong length, object state);

        void ReadAndCopy(ulong readOffset, ulong length, BinaryWriter destination);
    }
}
