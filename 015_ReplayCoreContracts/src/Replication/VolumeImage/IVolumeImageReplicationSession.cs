using System;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Used by the slave to receive the volume image replication stream.
	/// </summary>
	public interface IVolumeImageReplicationSession : IVolumeImageReplicationSessionBase
	{
		/// <summary>
		/// Negotiate missing records for the provided range of blocks.
		/// </summary>
		/// <param name="blockOffsets">Blocks offsets buffer</param>
		/// <param name="recordIds">Record ids buffer</param>
		/// <param name="keys">Record keys buffer</param>
		/// <param name="recordCount">Count of blocks in the provided buffers</param>
		/// <returns>Number of records that need to be replicated.</returns>
		UInt32 NegotiateMissingRecords(IBuffer<UInt64> blockOffsets, IBuffer<UInt64> recordIds, IBuffer<Byte> keys, UInt32 recordCount);

		/// <summary>
		/// Transfer the missing records.
		/// </summary>
		/// <param name="blockOffsets">Blocks offsets buffer</param>
		/// <param name="metadata">Records metadata buffer</param>
		/// <param name="data">Records date</param>
		/// <param name="recordCount">Count of blocks in the provided buffers</param>
		void TransferMissingRecords(IBuffer<UInt64> blockOffsets, IBuffer<RecordMetadata> metadata, IBuffer<Byte> data, UInt32 recordCount);
	}
}
