/*
 * Storage-level writable mount: the read-only mount members plus byte-range writes and a flush.
 */
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// IImplementationDependentreadWriteMount
    /// </summary>
    public interface IImplementationDependentWritableMount : IImplementationDependentReadOnlyMount
    {
        /// <summary>
        /// Asynchronous byte-range write mirroring the inherited StartRead.
        /// </summary>
        Task StartWrite(IBuffer<byte> dataBuffer, ulong byteOffset, uint byteLength);

        void Flush();
    }
}
