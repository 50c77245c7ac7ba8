using System;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Writer metadata for the next range of blocks.
	/// </summary>
	public interface IReplicatedRecordMetadataWriter : IDisposable
	{
		/// <summary>
		/// Write metada for the next range of blocks
		/// </summary>
		/// <param name="blockOffsets"></param>
		/// <param name="recordIds"></param>
		/// <param name="keys"></param>
		/// <param name="recordCount"></param>
		void Write(IBuffer<UInt64> blockOffsets, IBuffer<UInt64> recordIds, IBuffer<Byte> keys, UInt32 recordCount);
	}
}
