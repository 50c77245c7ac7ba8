using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Represents the volume image after writable mount
    /// </summary>
    public interface IVolumeImageWritableMount : IVolumeImageReadOnlyMount
    {
        /// <summary>
        /// Starts writing
        /// </summary>
        /// <param name="dataBuffer"></param>
        /// <param name="byteOffset"></param>
        /// <param name="byteLength"></param>
        /// <returns></returns>
        Task StartWrite(IBuffer<byte> dataBuffer, ulong byteOffset, uint byteLength);

        /// <summary>
        /// Flushes recently written data
        /// </summary>
        void Flush();
    }
}
