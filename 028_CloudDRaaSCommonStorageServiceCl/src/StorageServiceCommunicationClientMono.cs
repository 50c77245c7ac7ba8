using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Nas.RedisMigration;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;
using Cloud.Common.Contracts.Common;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// Client for the storage service. Each operation maps to a named endpoint on the base class's
    /// GET or POST helpers, and the file handle ids are supplied by the caller.
    /// </summary>
    public class StorageServiceCommunicationClientMono : CloudServiceCommunicationClientMono,
        IStorageServiceCommunicationClient
    {
        /// <summary>
        /// Stamped into every request that identifies the caller, so the service can tie file
        /// handles to this client.
        /// </summary>
        private readonly ClientId _clientId;
        private readonly ListenerOptions _communicationType;

        /// <summary>
        /// Written only by IsConnectionAlive; other calls let communication errors propagate and
        /// leave it unchanged.
        /// </summary>
        private CommunicationException _lastCommunicationException;

        public StorageServiceCommunicationClientMono(string serviceUrl, ClientId clientId)
            : base(serviceUrl)
        {
            _clientId = clientId;
            // Fixed at construction, and this client never changes it.
            _communicationType = ListenerOptions.Glb;
        }

        public ListenerOptions CommunicationType
        {
            get { return _communicationType; }
        }

        /// <summary>
        /// Null until IsConnectionAlive has failed once; after a later success it still holds the
        /// earlier error.
        /// </summary>
        public Exception LastException
        {
            get { return _lastCommunicationException; }
        }

        /// <summary>
        /// The caller picks fileHandleId, and isRetry marks a resend of an earlier request with
        /// that same id.
        /// </summary>
        public FileHandleId CreateFile(string fileName, ulong capacity, uint blockSize, Guid fileHandleId, bool isRetry)
        {
            var request = new CreateFileRequest
            {
                FileName = fileName,
                Capacity = capacity,
                BlockSize = blockSize,
                ClientId = _clientId,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            // The service returns the handle that later read, write and close calls must pass
            // back.
            return SendPostRequest<FileHandleId>(
                "createFile",
                request);
        }

        /// <summary>
        /// Creates a file stored as differences against parentFileName; unlike CreateFile it sends
        /// no block size.
        /// </summary>
        public FileHandleId CreateDifferentialFile(
            string fileName,
            ulong capacity,
            string parentFileName,
            Guid fileHandleId,
            bool isRetry)
        {
            var request = new CreateDifferentialFileRequest
            {
                FileName = fileName,
                ParentFileName = parentFileName,
                Capacity = capacity,
                ClientId = _clientId,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<FileHandleId>(
                "createDiffFile",
                request);
        }

        /// <summary>
        /// The encryption key id and passphrase travel inside the request body, so the file can be
        /// read only with the matching key.
        /// </summary>
        public FileHandleId OpenFileForReading(
            string fileName,
            string encryptionKeyId,
            string encryptionKeyPassphrase,
            Guid fileHandleId,
            bool isRetry)
        {
            var request = new OpenFileRequest
            {
                FileName = fileName,
                ClientId = _clientId,
                EncryptionKeyId = encryptionKeyId,
                EncryptionKeyPassphrase = encryptionKeyPassphrase,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<FileHandleId>(
                "openFile",
                request);
        }

        /// <summary>
        /// deleteExisting is forwarded to the service, which decides whether an existing file under
        /// fileName is replaced or reopened.
        /// </summary>
        public FileHandleId CreateOrOpenWritableFile(
            string fileName,
            string underlyingFileName,
            ulong capacity,
            string encryptionKeyId,
            string encryptionKeyPassphrase,
            bool deleteExisting,
            Guid fileHandleId,
            bool isRetry)
        {
            var request = new CreateOrOpenWritableFileRequest
            {
                FileName = fileName,
                UnderlyingFileName = underlyingFileName,
                Capacity = capacity,
                ClientId = _clientId,
                DeleteExisting = deleteExisting,
                EncryptionKeyId = encryptionKeyId,
                EncryptionKeyPassphrase = encryptionKeyPassphrase,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<FileHandleId>(
                "createOrOpenWrtblFile",
                request);
        }

        /// <summary>
        /// The reply is copied into memory, so the caller gets a stream that stays readable after
        /// the network body is gone.
        /// </summary>
        public Stream SendDedupeKeysStream(Stream stream)
        {
            return MessageBodyStreamToMemoryStream(
                SendPostRequestReceiveStream(
                    "processBlocksDedupeKeys",
                    stream));
        }

        /// <summary>
        /// A one-way send with no reply body, unlike SendDedupeKeysStream.
        /// </summary>
        public void SendMissingBlocksStream(Stream stream)
        {
            SendPostRequestReceiveNothing(
                "writeMissingBlocks",
                stream);
        }

        public void WriteWritableFile(Stream dataStream)
        {
            SendPostRequest(
                "writeWrtblFile",
                dataStream).Close();
        }

        public void WriteWritableFileUncompressed(Stream dataStream)
        {
            SendPostRequest(
                "writeWrtblFileUncompressed",
                dataStream).Close();
        }

        public void FlushWritableFile(FileHandleId fileHandleId)
        {
            SendPostRequest(
                "flushWrtblFile",
                fileHandleId).Close();
        }

        /// <summary>
        /// Only CommitChanges and ResetCorruptionBitmap are copied from request; any other fields
        /// on it are not sent.
        /// </summary>
        public void CloseWritableFile(FileHandleId fileHandleId, CloseFileRequest request, bool isRetry)
        {
            var closeWritableFileRequest = new CloseWritableFileRequest
            {
                FileHandleId = fileHandleId,
                CommitChanges = request.CommitChanges,
                ResetCorruptionBitmap = request.ResetCorruptionBitmap,
                IsRetry = isRetry,
            };

            SendPostRequest(
                "closeWrtblFile",
                closeWritableFileRequest).Close();
        }

        /// <summary>
        /// Sends the same request as CloseWritableFile to another endpoint; the outcome is then
        /// polled with GetCloseFileStatus.
        /// </summary>
        public void StartClosingFile(FileHandleId fileHandleId, CloseFileRequest request, bool isRetry)
        {
            var closeWritableFileRequest = new CloseWritableFileRequest
            {
                FileHandleId = fileHandleId,
                CommitChanges = request.CommitChanges,
                ResetCorruptionBitmap = request.ResetCorruptionBitmap,
                IsRetry = isRetry,
            };

            SendPostRequest(
                "startClosingFile",
                closeWritableFileRequest).Close();
        }

        /// <summary>
        /// Poll for StartClosingFile. The bool is passed through exactly as the service returns it.
        /// </summary>
        public bool GetCloseFileStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var getFileStatusRequest = new GetFileStatusRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<bool>(
                "getCloseFileStatus",
                getFileStatusRequest);
        }

        public void CloseReadOnlyFile(FileHandleId fileHandleId, bool isRetry)
        {
            var closeReadOnlyFileRequest = new CloseReadOnlyFileRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            SendPostRequest(
                "closeReadOnlyFile",
                closeReadOnlyFileRequest).Close();
        }

        public void CloseModifyingFile(FileHandleId fileHandleId, bool isRetry)
        {
            var closeModifyingFileRequest = new CloseModifyingFileRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            SendPostRequest(
                "closeModifyingFile",
                closeModifyingFileRequest).Close();
        }

        public FileHandleId OpenFileForDeletion(string fileName, Guid fileHandleId, bool isRetry)
        {
            var request = new OpenFileRequest
            {
                FileName = fileName,
                ClientId = _clientId,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<FileHandleId>(
                "openFileForDeletion",
                request);
        }

        public FileHandleId OpenFileForModification(string fileName, Guid fileHandleId, bool isRetry)
        {
            var request = new OpenFileRequest
            {
                FileName = fileName,
                ClientId = _clientId,
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<FileHandleId>(
                "openFileForModification",
                request);
        }

        /// <summary>
        /// Each name pairs with the handle at the same index. When there are fewer handles than
        /// names, handles[i] throws IndexOutOfRangeException. Extra handles are ignored, and the
        /// list is only pre-sized by the handle count.
        /// </summary>
        public void StartOpenFilesForDeletion(
            IEnumerable<string> fileNames,
            IEnumerable<Guid> fileHandles,
            Guid operationId,
            bool isRetry)
        {
            var files = fileNames.ToArray();
            var handles = fileHandles.ToArray();
            var openFileRequests = new List<OpenFileRequest>(handles.Length);
            for (var i = 0; i < files.Length; i++)
            {
                openFileRequests.Add(
                    new OpenFileRequest
                    {
                        FileName = files[i],
                        ClientId = _clientId,
                        FileHandleId = handles[i],
                        IsRetry = isRetry,
                    });
            }

            // operationId is the only difference from the request built by OpenFilesForDeletion.
            var request = new OpenFilesRequest
            {
                OpenFileRequests = openFileRequests,
                ClientId = _clientId,
                IsRetry = isRetry,
                OperationId = operationId,
            };

            // The response is discarded; the service tracks the started work under operationId.
            SendPostRequest<OpenFilesResponse>(
                "startTryOpenFilesForDeletion",
                request);
        }

        public void StartOpenFilesForCheck(
            IEnumerable<string> fileNames,
            IEnumerable<Guid> fileHandles,
            Guid operationId,
            bool isRetry)
        {
            // This client supports none of the asynchronous check operations.
            throw new NotSupportedException();
        }

        public OpenFilesResponseAsync GetAsyncOpenFilesForDeletionResult(
            Guid operationId,
            IEnumerable<Guid> fileHandles,
            bool isRetry)
        {
            throw new NotSupportedException();
        }

        public OpenFilesResponseAsync GetAsyncOpenFilesForCheckResult(
            Guid operationId,
            IEnumerable<Guid> fileHandles,
            bool isRetry)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Same pairing of names and handles by index as StartOpenFilesForDeletion, but a
        /// synchronous call that returns the per-file result.
        /// </summary>
        public OpenFilesResponse OpenFilesForDeletion(
            IEnumerable<string> fileNames,
            IEnumerable<Guid> fileHandles,
            bool isRetry)
        {
            var files = fileNames.ToArray();
            var handles = fileHandles.ToArray();
            var openFileRequests = new List<OpenFileRequest>(handles.Length);
            for (var i = 0; i < files.Length; i++)
            {
                openFileRequests.Add(
                    new OpenFileRequest
                    {
                        FileName = files[i],
                        ClientId = _clientId,
                        FileHandleId = handles[i],
                        IsRetry = isRetry,
                    });
            }

            var request = new OpenFilesRequest
            {
                OpenFileRequests = openFileRequests,
                ClientId = _clientId,
                IsRetry = isRetry,
            };

            return SendPostRequest<OpenFilesResponse>(
                "tryOpenFilesForDeletion",
                request);
        }

        public void StartDeletingFile(FileHandleId fileHandleId)
        {
            SendPostRequest(
                "startDeletingFile",
                fileHandleId).Close();
        }

        public void CloseDeletionFile(FileHandleId fileHandleId, bool isRetry)
        {
            var closeDeletionFileRequest = new CloseDeletionFileRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            SendPostRequest(
                "closeDeletionFile",
                closeDeletionFileRequest).Close();
        }

        public void CloseDeletionFiles(IEnumerable<FileHandleId> fileHandleIds, bool isRetry)
        {
            // Select is lazy, so the per-handle requests are built only when the request is
            // serialized. Each inner request repeats the outer isRetry.
            var closeDeletionFilesRequest = new CloseDeletionFilesRequest
            {
                CloseFileRequests = fileHandleIds.Select(
                    x => new CloseDeletionFileRequest
                    {
                        FileHandleId = x,
                        IsRetry = isRetry,
                    }),
                IsRetry = isRetry,
            };

            SendPostRequest(
                "closeDeletionFiles",
                closeDeletionFilesRequest).Close();
        }

        public void CloseCheckFile(FileHandleId fileHandleId, bool isRetry)
        {
            throw new NotSupportedException();
        }

        public bool GetDeleteFileStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var getFileStatusRequest = new GetFileStatusRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<bool>(
                "getDeleteFileStatus",
                getFileStatusRequest);
        }

        /// <summary>
        /// The handle is sent as DifferentialFileHandleId; the outcome is then polled with
        /// GetBaseFileCreationStatus.
        /// </summary>
        public void StartBaseFileCreation(FileHandleId fileHandleId, bool isRetry)
        {
            var createBaseFromDifferentialRequest = new CreateBaseFromDifferentialRequest
            {
                DifferentialFileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            SendPostRequest(
                "startBaseFileCreation",
                createBaseFromDifferentialRequest).Close();
        }

        public bool GetBaseFileCreationStatus(FileHandleId fileHandleId, bool isRetry)
        {
            var getFileStatusRequest = new GetFileStatusRequest
            {
                FileHandleId = fileHandleId,
                IsRetry = isRetry,
            };

            return SendPostRequest<bool>(
                "getBaseFileCreationStatus",
                getFileStatusRequest);
        }

        /// <summary>
        /// includeRecordIds travels in ReadFileExtraOptions and is false unless asked for; the
        /// writable-file reads below send no options.
        /// </summary>
        public Stream ReadFile(
            FileHandleId fileHandleId,
            ulong offset,
            uint length,
            bool includeRecordIds = false)
        {
            var readFileRequest = new ReadFileRequest
            {
                FileHandleId = fileHandleId,
                Offset = offset,
                Length = length,
                Options = new ReadFileExtraOptions
                {
                    IncludeRecordIds = includeRecordIds,
                },
            };

            // The body is buffered in memory, so the whole reply of up to length bytes is held at
            // once.
            return MessageBodyStreamToMemoryStream(
                SendPostRequestReceiveStream(
                    "readFile",
                    readFileRequest));
        }

        public Stream ReadWritableFile(FileHandleId fileHandleId, ulong offset, uint length)
        {
            var readFileRequest = new ReadFileRequest
            {
                FileHandleId = fileHandleId,
                Offset = offset,
                Length = length,
            };

            return MessageBodyStreamToMemoryStream(
                SendPostRequestReceiveStream(
                    "readWrtblFile",
                    readFileRequest));
        }

        public Stream ReadWritableFileUncompressed(FileHandleId fileHandleId, ulong offset, uint length)
        {
            var readFileRequest = new ReadFileRequest
            {
                FileHandleId = fileHandleId,
                Offset = offset,
                Length = length,
            };

            return MessageBodyStreamToMemoryStream(
                SendPostRequestReceiveStream(
                    "readWrtblFileUncompressed",
                    readFileRequest));
        }

        /// <summary>
        /// Unlike the read methods, the bitmap streams come back straight from the base call,
        /// without an in-memory copy.
        /// </summary>
        public Stream GetFileIndividualBitmap(string fileName)
        {
            return SendGetRequestReceiveStream(
                "getFileIndividualBitmap",
                new Tuple<string, object>("fileName", fileName));
        }

        public Stream GetFileCumulativeBitmap(string fileName)
        {
            return SendGetRequestReceiveStream(
                "getFileCumulativeBitmap",
                new Tuple<string, object>("fileName", fileName));
        }

        public Stream GetFileCorruptionBitmap(string fileName)
        {
            return SendGetRequestReceiveStream(
                "getFileCorruptionBitmap",
                new Tuple<string, object>("fileName", fileName));
        }

        public bool FileExist(string fileName)
        {
            return SendGetRequest<bool>(
                "fileExist",
                new Tuple<string, object>("fileName", fileName));
        }

        public ulong GetFileSize(string fileName)
        {
            // The endpoint name is lower-case "getfileSize", unlike the other endpoint names.
            return SendGetRequest<ulong>(
                "getfileSize",
                new Tuple<string, object>("fileName", fileName));
        }

        /// <summary>
        /// forceReconnect is never read; each call sends a GET to the service root.
        /// </summary>
        public void EstablishConnection(bool forceReconnect = false)
        {
            SendGetRequest(string.Empty).Close();
        }

        public void UnregisterClient()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Only a CommunicationException is turned into false and remembered; any other exception
        /// still propagates.
        /// </summary>
        public bool IsConnectionAlive()
        {
            try
            {
                SendGetRequest("ping").Close();
                return true;
            }
            catch (CommunicationException ce)
            {
                _lastCommunicationException = ce;
                return false;
            }
        }

        /// <summary>
        /// Unlike IsConnectionAlive, a failure here is thrown to the caller.
        /// </summary>
        public void Ping()
        {
            SendGetRequest("ping").Close();
        }

        /// <summary>
        /// Takes an explicit clientId instead of this client's own, so the handles of any client
        /// can be listed.
        /// </summary>
        public FileHandleInfoCollection GetClientFileHandles(ClientId clientId)
        {
            return SendPostRequest<FileHandleInfoCollection>(
                "getClientFileHandles",
                clientId);
        }

        /// <summary>
        /// Sent with this client's id along with the handle.
        /// </summary>
        public void KeepAlive(FileHandleId fileHandleId)
        {
            var request = new KeepAliveRequest
            {
                FileHandleId = fileHandleId,
                ClientId = _clientId,
            };

            SendPostRequest("keepAlive", request).Close();
        }

        public void UpdateConfiguration()
        {
            SendGetRequest("updateConfig").Close();
        }

        public void StartDataIntegrityCheck(FileHandleId fileHandleId, bool isRetry)
        {
            throw new NotSupportedException();
        }

        public FileDataIntegrityCheckResult GetDataIntegrityCheckStatus(FileHandleId fileHandleId, bool isRetry)
        {
            throw new NotSupportedException();
        }

        public void StopFileDataIntegrityCheck(FileHandleId fileHandleId, bool isRetry)
        {
            throw new NotSupportedException();
        }

        public DedupCacheRebalanceAsyncToken StartRebalanceDedupeCache(MigrateRedisWork work)
        {
            throw new NotSupportedException();
        }

        public DedupCacheRebalanceAsyncResult EndRebalanceDedupeCache(DedupCacheRebalanceAsyncToken token)
        {
            throw new NotSupportedException();
        }
    }
}
