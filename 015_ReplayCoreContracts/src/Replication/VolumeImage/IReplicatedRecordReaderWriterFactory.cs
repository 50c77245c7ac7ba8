/*
 * Creates data and metadata record readers over an input stream and matching writers over an
 * output stream.
 */
using System.IO;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	public interface IReplicatedRecordReaderWriterFactory
	{
		IReplicatedRecordDataReader CreateStreamDataReader(Stream inputStream);
		IReplicatedRecordMetadataReader CreateStreamMetadataReader(Stream inputStream);
		IReplicatedRecordDataWriter CreateStreamDataWriter(Stream outputStream);
		IReplicatedRecordMetadataWriter CreateStreamMetadataWriter(Stream outputStream);
	}
}
