/*
 * Adds internal operations to the public client: tuning how connection establishment is retried
 * and stopped, opening files for deletion, check or modification, turning a differential file into
 * a base file, and integrity checks. OpenForModification returns a FileHandleId that is later
 * passed to CloseModificationFile.
 */
using System;
using Cloud.DRaaS.Common.Contracts.Common;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Storage;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    public interface IStorageServiceClientInternal : IStorageServiceClient
    {
        void SetEstablishConnectionRetryingInterval(TimeSpan interval);

        void SetEstablishConnectionMaxRetrying(uint maxRetryCounter);

        void SetEstablishConnectionStoppingToken(StoppingToken stoppingToken);

        IDeletionFileHandle OpenFileForDeletion(string fileName);

        FileHandleId OpenForModification(string fileName);

        void CloseModificationFile(FileHandleId fileHandleId);

        void CreateBaseFromDifferential(FileHandleId differentialFileHandle);

        /// <summary>
        /// fileNames and fileHandleIds are passed as separate arrays, and the opened handles come
        /// back through the out array.
        /// </summary>
        bool TryOpenFilesForDeletion(string[] fileNames, Guid[] fileHandleIds, out IDeletionFileHandle[] fileHandles, bool isForcedRetry = false);

        bool TryOpenFilesForCheck(string[] fileNames, Guid[] fileHandleIds, out FileHandleId[] fileHandles, bool isForcedRetry = false);

        /// <summary>
        /// The caller chooses the handle id, while OpenForModification gets its id from the
        /// service.
        /// </summary>
        IReadFileHandle OpenFileForReading(string fileName, Guid fileHandleId, IEncryptionKey encryptionKey, bool isForcedRetry = false);

        void CloseDeletionFile(IDeletionFileHandle fileHandle);

        void CloseDeletionFiles(IDeletionFileHandle[] fileHandles);

        void CloseCheckFile(FileHandleId fileHandleId);

        void DeleteFile(IDeletionFileHandle fileHandle);

        void UpdateConfiguration();

        bool IsConnectionAlive();

        FileDataIntegrityCheckResult DataIntegrityCheck(FileHandleId fileHandleId, System.Threading.CancellationToken cancellationToken);
    }
}
