using System;
using Replay.Common.Containers.Contracts.Buffers;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Reader metadata for the next range of blocks.
	/// </summary>
	public interface IReplicatedRecordMetadataReader : IDisposable
	{
		/// <summary>
		/// Reader metadata for the next range of blocks
		/// </summary>
		/// <param name="blockOffsets"></param>
		/// <param name="recordIds"></param>
		/// <param name="keys"></param>
		/// <returns>Reading records count</returns>
		uint Read(IBuffer<UInt64> blockOffsets, IBuffer<UInt64> recordIds, IBuffer<Byte> keys);
	}
}
