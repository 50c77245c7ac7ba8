/*
 * Native reader over a file: it lists data and bad cluster extents and reads ranges into buffers
 * or sends them to a socket, either asynchronously through NativeIOOp tasks or synchronously.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage.Win32Api;
using Replay.Common.Containers.Contracts.Buffers;
using System.Net.Sockets;

namespace Replay.Common.Contracts.Win32Api
{
    public interface INativeIOReader : INativeIO
    {
        IEnumerable<ClusterExtent> GetExtents();

        IEnumerable<ClusterExtent> GetBadClusters();

        Task<NativeIOOp> StartRead(IBuffer<byte> buffer, uint offsetIntoBuffer, ulong offset, ulong length, object state);

        Task<NativeIOOp> StartTransmitFile(Socket socket, ulong offset, ulong length, object state);

        void TransmitFile(Socket socket, ulong offset, ulong length);

        ulong GetFileSize();

        /// <summary>
        /// Kept apart from GetFileSize because a file's valid data length can be shorter than its
        /// size.
        /// </summary>
        ulong GetFileValidDataLength();
    }
}
