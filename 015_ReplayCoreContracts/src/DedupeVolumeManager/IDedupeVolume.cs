/*
 * Abstracts a dedupe volume so callers can use it the same way whether a native or a managed
 * implementation backs it. Record work is asynchronous: each Start method takes record ids, a
 * record count and usually data buffers, plus a caller state object, and returns a Task whose
 * result exposes State and per-record ResultCodes. Most operations come as a pair of overloads,
 * one over IBuffer wrappers and one over plain arrays. The volume also exposes its file systems,
 * its recovery point file system and statistics. Callers are expected to call ThrowIfNotAvailable
 * before starting any operation.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Replay.Common.Containers.Contracts.Buffers;

    /// <summary>
    /// This interface abstracts the dedupe volume (managed or native object).
    /// </summary>
    /// <remarks>Since actual implementation (native or managed one) might have different capabilities, not all methods might be supported depending on actual used implementation.</remarks>
    public interface IDedupeVolume : IDisposable
    {
        /// <summary>
        /// Identifies the volume. IDedupeVolumeManager.Mount and Create take the same
        /// VolumeDescriptor type.
        /// </summary>
        VolumeDescriptor Descriptor { get; }
        IEnumerable<IDedupeFileSystem> FileSystems { get; }
        /// <summary>
        /// Limit on concurrent operations reported by the implementation. OutstandingOpsCount gives
        /// how many are currently in flight.
        /// </summary>
        uint MaxConcurrentOperations { get; }
        /// <summary>
        /// Entry point to the file system that stores recovery point files on this volume.
        /// </summary>
        IRecoveryPointFileSystem RecoveryPointFileSystem { get; }

        bool IsMounted { get; }
        uint OutstandingOpsCount { get; }

        /// <summary>
        /// Throws an exception if the DVM or the volume aren't ready to accept operations.
        /// </summary>
        /// <remarks>
        /// This method should be called BEFORE invoking any operation in order to get the most
        /// specific possible exception in case of error. 
        /// </remarks>
        void ThrowIfNotAvailable();

        IVolumeStatistics GetStatistics();
        void RefreshStatistics();
        void Flush();
        void Mount();
        void Unmount();
        void Reformat();
        /// <summary>
        /// Takes a FileSystemDescriptor, the same type that IDedupeVolumeManager.CreateFileSystem
        /// and its check methods use.
        /// </summary>
        void AddFileSystem(FileSystemDescriptor descriptor);

        /// <summary>
        /// With recordSize bytes per record, recordCount records span recordCount * recordSize
        /// bytes of data. For example, 4 records of 8192 bytes take 32768 bytes. A cryptographic
        /// key is passed along with the read.
        /// </summary>
        Task<IReadRecordsResult> StartReadRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, uint recordSize, uint recordCount, ICryptographicKey key, object state);
        Task<IReadRecordsResult> StartReadRecords(byte[] dataBuffer, ulong[] recordIds, uint recordSize, uint recordCount, ICryptographicKey key, object state);

        /// <summary>
        /// The modes argument can combine flags such as Dedupe, Compress and Encrypt, and the
        /// resulting IWriteRecordsResult reports the Modes used.
        /// </summary>
        Task<IWriteRecordsResult> StartWriteRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, Modes modes, uint recordSize, uint recordCount, ICryptographicKey key, object state);
        Task<IWriteRecordsResult> StartWriteRecords(byte[] dataBuffer, ulong[] recordIds, Modes modes, uint recordSize, uint recordCount, ICryptographicKey key, object state);

        /// <summary>
        /// Deletion needs only record ids and a count, with no data buffer or key.
        /// </summary>
        Task<IDeleteRecordsResult> StartDeleteRecords(IBuffer<ulong> recordIds, uint recordCount, object state);
        Task<IDeleteRecordsResult> StartDeleteRecords(ulong[] recordIds, uint recordCount, object state);

        /// <summary>
        /// Raw reads carry per-record RecordMetadata beside the data and take no key. The raw write
        /// below also drops recordSize, unlike StartWriteRecords.
        /// </summary>
        Task<IReadRawRecordsResult> StartReadRawRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, IBuffer<RecordMetadata> metadataBuffer, uint recordSize, uint recordCount, object state);
        Task<IReadRawRecordsResult> StartReadRawRecords(byte[] dataBuffer, ulong[] recordIds, RecordMetadata[] metadataBuffer, uint recordSize, uint recordCount, object state);

        Task<IWriteRawRecordsResult> StartWriteRawRecords(IBuffer<byte> dataBuffer, IBuffer<ulong> recordIds, IBuffer<RecordMetadata> metadataBuffer, uint recordCount, object state);
        Task<IWriteRawRecordsResult> StartWriteRawRecords(byte[] dataBuffer, ulong[] recordIds, RecordMetadata[] metadataBuffer, uint recordCount, object state);

        Task<IReadKeysResult> StartReadKeys(IBuffer<ulong> recordIds, IBuffer<byte> keys, uint recordCount, object state);
        /// <summary>
        /// Metadata reads exist only in IBuffer form, and their result exposes the
        /// RecordRawMetadata buffer.
        /// </summary>
        Task<IReadMetadataResult> StartReadMetadata(IBuffer<ulong> recordIds, IBuffer<RecordRawMetadata> metadata, uint recordCount, object state);

        Task<IReadKeysResult> StartReadKeys(ulong[] recordIds, byte[] keys, uint recordCount, object state);

        /// <summary>
        /// Takes keys first and record ids second, the reverse of the argument order of
        /// StartReadKeys.
        /// </summary>
        Task<IMatchKeysResult> StartMatchKeys(IBuffer<byte> keys, IBuffer<ulong> recordIds, uint recordCount, object state);
        Task<IMatchKeysResult> StartMatchKeys(byte[] keys, ulong[] recordIds, uint recordCount, object state);

        /// <summary>
        /// Four IncrementRefs overloads exist: with or without a keys buffer, each over IBuffer or
        /// arrays. The silent flag matches the one that
        /// IDedupeVolumeInternal.OperationCompletionCallback takes.
        /// </summary>
        Task<IIncrementRefsResult> StartIncrementRefs(IBuffer<ulong> recordIds, IBuffer<byte> keys, uint recordCount, object state, bool silent);
        Task<IIncrementRefsResult> StartIncrementRefs(ulong[] recordIds, byte[] keys, uint recordCount, object state, bool silent);

        Task<IIncrementRefsResult> StartIncrementRefs(IBuffer<ulong> recordIds, uint recordCount, object state, bool silent);
        Task<IIncrementRefsResult> StartIncrementRefs(ulong[] recordIds, uint recordCount, object state, bool silent);

        /// <summary>
        /// Unlike the record operations, this Task carries no result value, and progress arrives
        /// through progressCallback as an (object, double) pair.
        /// </summary>
        Task StartRecalculateDeduplicationCache(Action<object, double> progressCallback, object state);
    }
}
