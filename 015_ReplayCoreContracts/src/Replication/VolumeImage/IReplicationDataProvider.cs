using System;
using System.Threading.Tasks;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Core.Contracts.DedupeVolumeManager;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Provides replication data from a volume image.
	/// </summary>
	public interface IReplicationDataProvider : IDisposable
	{
		/// <summary>
		/// Gets allocated volume image block bitmap
		/// </summary>
		/// <returns></returns>
		IBitmap GetAllocatedBlocks();

		/// <summary>
		/// Gets allocated volume image block index entries
		/// </summary>
		/// <returns></returns>
		System.Collections.Generic.IEnumerable<Tuple<UInt64, UInt64>> GetIndexEntries();

		/// <summary>
		/// Starts reading record keys corresponding to the records listed in the buffer.
		/// </summary>
		/// <param name="recordsToRead">Record ids to read keys for</param>
		/// <param name="keys">buffer to read into</param>
		/// <param name="recordCount"></param>
		/// <returns>Task for next operation</returns>
		Task StartReadKeys(IBuffer<UInt64> recordsToRead, IBuffer<Byte> keys, UInt32 recordCount);

		/// <summary>
		/// Starts reading full record, including a record metadata, data, and record keys corresponding to the records listed in the recordIds buffer.
		/// </summary>
		/// <param name="dataBuffer">Buffer for reading record data into.</param>
		/// <param name="recordIds">buffer for record ids to read into.</param>
		/// <param name="metadataBuffer">Buffer for record metadata to read into.</param>
		/// <param name="recordCount"></param>
		/// <returns>Task for next reading operation</returns>
		Task<UInt32> StartReadRawRecords(IBuffer<Byte> dataBuffer, IBuffer<UInt64> recordIds,
		                                 IBuffer<RecordMetadata> metadataBuffer, UInt32 recordCount);
	}
}
