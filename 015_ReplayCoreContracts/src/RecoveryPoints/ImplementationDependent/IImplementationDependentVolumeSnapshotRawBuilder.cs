/*
 * Storage-level raw snapshot builder that adds record-based writes beside the inherited byte-range
 * StartWrite, so one implementation must support both.
 */
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;
using System.Threading.Tasks;

namespace Replay.Core.Contracts.RecoveryPoints.ImplementationDependent
{
    /// <summary>
    /// ImplementationDependentVolumeSnapshotRawBuilder
    /// </summary>
    public interface IImplementationDependentVolumeSnapshotRawBuilder : IImplementationDependentVolumeSnapshotBuilder
    {
        /// <summary>
        /// Gets the key size
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// Overload of the inherited StartWrite: writes recordCount raw records with their block
        /// offsets and per-record metadata.
        /// </summary>
        Task StartWrite(IBuffer<byte> data, IBuffer<ulong> blockOffsets, IBuffer<RecordMetadata> meta, uint recordCount);

        /// <summary>
        /// Maps existing record ids to block offsets without sending data.
        /// </summary>
        Task StartWriteRecordIds(IBuffer<ulong> recordIds, IBuffer<ulong> blockOffsets, uint recordCount);

        Task StartWriteKeys<T>(IBuffer<byte> recordKeys, IBuffer<ulong> blockOffsets, IBuffer<T> recordState,
                               System.Action<ulong, T, int> cacheMissCallback, uint recordCount) where T : struct;
    }
}
