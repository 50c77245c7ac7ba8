/*
 * Extends the snapshot builder with asynchronous batch writes. Each batch supplies data, record
 * ids or record keys alongside per-record block offsets and a recordCount. It also exposes the
 * individual snapshot bitmap and the key size.
 */
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.RecoveryPoints.ImplementationDependent.O3E.Phantom;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotRawBuilder : IO3EVolumeSnapshotBuilder
	{
		IBitmap IndividualSnapshotBitmap { get; }
		uint KeySize { get; }

		Task StartWrite(IBuffer<byte> data, IBuffer<ulong> blockOffsets, IBuffer<Core.Contracts.DedupeVolumeManager.RecordMetadata> meta, uint recordCount);
		Task StartWriteRecordIds(IBuffer<ulong> recordIds, IBuffer<ulong> blockOffsets, uint recordCount);

		/// <summary>
		/// T must be a struct. cacheMissCallback receives a ulong, the record's T state and an int.
		/// </summary>
		Task StartWriteKeys<T>(IBuffer<byte> recordKeys, IBuffer<ulong> blockOffsets, IBuffer<T> recordState, System.Action<ulong, T, int> cacheMissCallback, uint recordCount)
			where T : struct;
	}
}
