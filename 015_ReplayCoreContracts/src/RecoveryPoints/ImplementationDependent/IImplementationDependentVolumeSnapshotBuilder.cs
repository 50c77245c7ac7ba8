using Replay.Common.Containers.Contracts.Buffers;
using System.Threading.Tasks;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// ImplementationDependentVolumeSnapshotBuilder
    /// </summary>
    public interface IImplementationDependentVolumeSnapshotBuilder : IImplementationDependentVolumeSnapshotBuilderBase
    {
        /// <summary>
        /// Starts writing asynchronously.
        /// </summary>
        Task StartWrite(IBuffer<byte> data, ulong blockOffset, uint blockLength);
    }
}
