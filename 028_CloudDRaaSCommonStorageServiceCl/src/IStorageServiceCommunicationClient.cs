/*
 * Transport-level operations against the storage service. They take and return raw Streams and
 * plain ids, so higher-level clients compose and parse the payloads themselves. Long-running work
 * is split into a Start call and a later status or result call. This pattern covers closing,
 * deleting, base-file creation, batch opening for deletion or check, integrity checks and
 * dedupe-cache rebalancing. Most calls take an isRetry flag. The replication client sets it from
 * its WithRetry callback when it resends a request.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cloud.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.Contracts.Nas.RedisMigration;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// Communication interface for communication with Storage Service.
    /// It handles with applying the specific serialization and formatting per each different Communication Type (REST and WCF)
    /// </summary>
    public interface IStorageServiceCommunicationClient
    {
        ListenerOptions CommunicationType { get; }

        Exception LastException { get; }

        /// <summary>
        /// The caller supplies the Guid for the new handle and receives a FileHandleId for it.
        /// </summary>
        FileHandleId CreateFile(string fileName, ulong capacity, uint blockSize, Guid fileHandleId, bool isRetry);

        /// <summary>
        /// A differential file is created against a named parent file, so it takes no block size of
        /// its own.
        /// </summary>
        FileHandleId CreateDifferentialFile(string fileName, ulong capacity, string parentFileName, Guid fileHandleId, bool isRetry);

        FileHandleId OpenFileForReading(string fileName, string encryptionKeyId, string encryptionKeyPassphrase, Guid fileHandleId, bool isRetry);

        FileHandleId CreateOrOpenWritableFile(string fileName, string underlyingFileName, ulong capacity, string encryptionKeyId,
            string encryptionKeyPassphrase, bool deleteExisting, Guid fileHandleId, bool isRetry);

        /// <summary>
        /// The replication client sends a stream built by its stream composer and parses the
        /// returned stream into missing block numbers. It disposes the returned stream after
        /// parsing.
        /// </summary>
        Stream SendDedupeKeysStream(Stream stream);

        /// <summary>
        /// Carries metadata and data for the blocks that SendDedupeKeysStream reported missing,
        /// under the same operation id, and returns nothing.
        /// </summary>
        void SendMissingBlocksStream(Stream stream);

        void WriteWritableFile(Stream dataStream);

        /// <summary>
        /// Uncompressed counterparts exist for both writing and reading writable files.
        /// </summary>
        void WriteWritableFileUncompressed(Stream dataStream);

        void FlushWritableFile(FileHandleId fileHandleId);

        void CloseWritableFile(FileHandleId fileHandleId, CloseFileRequest request, bool isRetry);

        /// <summary>
        /// Asynchronous close: StartClosingFile begins the close and GetCloseFileStatus is queried
        /// afterwards for a bool status.
        /// </summary>
        void StartClosingFile(FileHandleId fileHandleId, CloseFileRequest request, bool isRetry);

        bool GetCloseFileStatus(FileHandleId fileHandleId, bool isRetry);

        void CloseReadOnlyFile(FileHandleId fileHandleId, bool isRetry);

        void CloseModifyingFile(FileHandleId fileHandleId, bool isRetry);

        FileHandleId OpenFileForDeletion(string fileName, Guid fileHandleId, bool isRetry);

        FileHandleId OpenFileForModification(string fileName, Guid fileHandleId, bool isRetry);

        /// <summary>
        /// Batch opening runs under a caller-chosen operationId, which the matching GetAsync…Result
        /// call uses to collect the outcome for the same handle ids.
        /// </summary>
        void StartOpenFilesForDeletion(IEnumerable<string> fileNames, IEnumerable<Guid> fileHandles, Guid operationId,
            bool isRetry);

        void StartOpenFilesForCheck(IEnumerable<string> fileNames, IEnumerable<Guid> fileHandles, Guid operationId,
            bool isRetry);

        OpenFilesResponseAsync GetAsyncOpenFilesForDeletionResult(Guid operationId, IEnumerable<Guid> fileHandles,
            bool isRetry);

        OpenFilesResponseAsync GetAsyncOpenFilesForCheckResult(Guid operationId, IEnumerable<Guid> fileHandles,
            bool isRetry);

        /// <summary>
        /// StartDeletingFile begins deletion and GetDeleteFileStatus reports on it, and it takes no
        /// isRetry flag.
        /// </summary>
        void StartDeletingFile(FileHandleId fileHandleId);

        void CloseDeletionFile(FileHandleId fileHandleId, bool isRetry);

        void CloseDeletionFiles(IEnumerable<FileHandleId> fileHandleIds, bool isRetry);

        void CloseCheckFile(FileHandleId fileHandleId, bool isRetry);

        bool GetDeleteFileStatus(FileHandleId fileHandleId, bool isRetry);

        /// <summary>
        /// Base-file creation follows the same start-then-status pattern as closing and deleting.
        /// </summary>
        void StartBaseFileCreation(FileHandleId fileHandleId, bool isRetry);

        bool GetBaseFileCreationStatus(FileHandleId fileHandleId, bool isRetry);

        /// <summary>
        /// includeRecordIds defaults to false, so record ids are only requested when the caller
        /// asks.
        /// </summary>
        Stream ReadFile(FileHandleId fileHandleId, ulong offset, uint length, bool includeRecordIds = false);

        Stream ReadWritableFile(FileHandleId fileHandleId, ulong offset, uint length);

        Stream ReadWritableFileUncompressed(FileHandleId fileHandleId, ulong offset, uint length);

        /// <summary>
        /// Bitmaps are fetched by file name rather than by an open handle.
        /// </summary>
        Stream GetFileIndividualBitmap(string fileName);

        Stream GetFileCumulativeBitmap(string fileName);

        Stream GetFileCorruptionBitmap(string fileName);

        bool FileExist(string fileName);

        ulong GetFileSize(string fileName);

        void KeepAlive(FileHandleId fileHandleId);

        void UpdateConfiguration();

        void EstablishConnection(bool forceReconnect);

        void UnregisterClient();

        bool IsConnectionAlive();

        void Ping();

        FileHandleInfoCollection GetClientFileHandles(ClientId clientId);

        /// <summary>
        /// Integrity checks can be started, queried for a FileDataIntegrityCheckResult, and
        /// stopped, all per handle.
        /// </summary>
        void StartDataIntegrityCheck(FileHandleId fileHandleId, bool isRetry);

        FileDataIntegrityCheckResult GetDataIntegrityCheckStatus(FileHandleId fileHandleId, bool isRetry);

        void StopFileDataIntegrityCheck(FileHandleId fileHandleId, bool isRetry);

        /// <summary>
        /// The token returned by StartRebalanceDedupeCache is passed back to
        /// EndRebalanceDedupeCache to obtain the result.
        /// </summary>
        DedupCacheRebalanceAsyncToken StartRebalanceDedupeCache(MigrateRedisWork work);

        DedupCacheRebalanceAsyncResult EndRebalanceDedupeCache(DedupCacheRebalanceAsyncToken token);
    }
}
