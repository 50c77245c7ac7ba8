using System;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Reader data for the next range of blocks.
	/// </summary>
	public interface IReplicatedRecordDataReader : IDisposable
	{
		/// <summary>
		/// Reader the next range of blocks
		/// </summary>
		/// <param name="blockOffsets"></param>
		/// <param name="metadata"></param>
		/// <param name="data"></param>
		/// <returns>Records count</returns>
		uint Read(IBuffer<UInt64> blockOffsets, IBuffer<RecordMetadata> metadata, IBuffer<Byte> data);
	}
}
