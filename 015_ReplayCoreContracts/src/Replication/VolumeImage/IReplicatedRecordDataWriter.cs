using System;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Writer data for the next range of blocks.
	/// </summary>
	public interface IReplicatedRecordDataWriter : IDisposable
	{
		/// <summary>
		/// Write a reange of blocks
		/// </summary>
		/// <param name="blockOffsets"></param>
		/// <param name="metadata"></param>
		/// <param name="data"></param>
		/// <param name="recordCount"></param>
		void Write(IBuffer<UInt64> blockOffsets, IBuffer<RecordMetadata> metadata, IBuffer<Byte> data, UInt32 recordCount);
	}
}
