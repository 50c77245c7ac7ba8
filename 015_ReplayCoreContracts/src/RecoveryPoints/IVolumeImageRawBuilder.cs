/*
 * Contract for building a volume image from raw records instead of plain byte ranges: it keeps the
 * shared builder lifecycle (custom metadata, Commit, GetSnapshot) and adds three record-level
 * write paths, each taking buffers whose useful length is given by recordCount.
 */
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Common.Contracts;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IVolumeImageRawBuilder : IVolumeImageBuilderBase
    {
        /// <summary>
        /// Gets the key size
        /// </summary>
        uint KeySize { get; }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="data"></param>
        /// <param name="blockOffsets"></param>
        /// <param name="meta">Keys length must match records length</param>
        /// <param name="recordCount"></param>
        /// <returns></returns>
        Task StartWrite(IBuffer<byte> data, IBuffer<ulong> blockOffsets, IBuffer<RecordMetadata> meta, uint recordCount);

        /// <summary>
        /// Places records by their existing ids at the given block offsets without passing any
        /// record data; recordCount bounds how much of both buffers is used.
        /// </summary>
        Task StartWriteRecordIds(IBuffer<ulong> recordIds, IBuffer<ulong> blockOffsets, uint recordCount);

        /// <summary>
        /// Generic over a caller-chosen struct state per record; cacheMissCallback is handed a
        /// ulong, that record's state and an int.
        /// </summary>
        Task StartWriteKeys<T>(IBuffer<byte> recordKeys, IBuffer<ulong> blockOffsets, IBuffer<T> recordState,
                               System.Action<ulong, T, int> cacheMissCallback, uint recordCount) where T : struct;

    }
}
