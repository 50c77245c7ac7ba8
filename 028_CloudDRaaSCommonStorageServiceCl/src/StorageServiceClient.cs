#pragma warning disable SA1518
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Cloud.DRaaS.Common.Contracts.ClientIdentification;
using Cloud.DRaaS.Common.Contracts.Exceptions;
using Cloud.DRaaS.Common.Contracts.Nas;
using Cloud.DRaaS.Common.Contracts.Nas.Internals;
using Cloud.DRaaS.Common.Contracts.Storage;
using Cloud.DRaaS.Common.StorageService.Common;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Containers.Implementation.Memory;
using Replay.Common.Contracts.Encryption;
using Replay.Logging;

namespace Cloud.DRaaS.Common.StorageService.Client
{
    /// <summary>
    /// Storage service client implementation.
    /// </summary>
    public partial class StorageServiceClient : StorageServiceClientBase, IStorageServiceClientInternal
    {
        #region Constants

        /// <summary>
        /// Poll interval used by every status loop in this class.
        /// </summary>
        private const uint DelayBetweenGetStatusCallsMilliseconds = 100u;

        #endregion

        #region Fields

        private bool _disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="StorageServiceClient" /> class.
        /// </summary>
        /// <param name="streamComposer">The stream composer.</param>
        /// <param name="storageServiceCommunicationClient">The storage service communication client.</param>
        /// <param name="memoryAllocator">The memory allocator.</param>
        /// <param name="clientId">Client id.</param>
        /// <param name="establishConnectionRetryingInterval">The establish connection retrying interval.</param>
        public StorageServiceClient(
            IRequestResponseStreamComposer streamComposer,
            IStorageServiceCommunicationClient storageServiceCommunicationClient,
            IMemoryAllocator memoryAllocator, ClientId clientId, TimeSpan establishConnectionRetryingInterval = new TimeSpan())
            : base(memoryAllocator, storageServiceCommunicationClient, clientId, establishConnectionRetryingInterval)
        {
            StreamComposer = streamComposer;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the stream composer.
        /// </summary>
        protected IRequestResponseStreamComposer StreamComposer { get; private set; }

        #endregion

        #region StorageServiceClient Members

        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="capacity">The capacity.</param>
        /// <param name="blockSize">Size of the block.</param>
        /// <param name="encryptionKey">The encryption key.</param>
        /// <returns>Write File Handle.</returns>
        /// <exception cref="ArgumentException">
        /// The capacity should be equal or greater than block size.
        /// </exception>
        public IWriteFileHandle CreateFile(string fileName, ulong capacity, uint blockSize, IEncryptionKey encryptionKey)
        {
            ValidateCreateFileArguments(capacity, blockSize);
            // The handle id is created once, outside the retry lambda, so every retry sends the
            // same id and the server can recognise a repeated request.
            Guid fileHandleId = Guid.NewGuid();

            return
                new RemoteFileHandle(
                    WithRetry(isRetry => StorageServiceCommunicationClient.CreateFile(fileName, capacity, blockSize, fileHandleId, isRetry), "CreateFile"),
                    FileHandleMode.Create, blockSize, new DataProcessor(encryptionKey, blockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, blockSize), encryptionKey);
        }

        /// <summary>
        /// Restores the file handle.
        /// </summary>
        /// <param name="savedFileHandle">The saved file handle.</param>
        public IWriteFileHandle RestoreFileHandle(SavedFileHandle savedFileHandle)
        {
            // A saved handle without a key restores as unencrypted.
            EncryptionKey encryptionKey = savedFileHandle.EncryptionKey == null ? null : new EncryptionKey(savedFileHandle.EncryptionKey);

            return
                new RemoteFileHandle(savedFileHandle.FileHandleId, savedFileHandle.Mode, savedFileHandle.BlockSize,
                    new DataProcessor(encryptionKey, savedFileHandle.BlockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, savedFileHandle.BlockSize), encryptionKey) { Stats = savedFileHandle.Stats };
        }

        /// <summary>
        /// Creates the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="capacity">The capacity.</param>
        /// <param name="parentFileName">The parent file name.</param>
        /// <param name="encryptionKey">The encryption key.</param>
        /// <returns>
        /// Instance of file handle.
        /// </returns>
        public IWriteFileHandle CreateDifferentialFile(string fileName, ulong capacity, string parentFileName, IEncryptionKey encryptionKey)
        {
            Guid fileHandleId = Guid.NewGuid();
            FileHandleId fileHandle =
                WithRetry(isRetry => StorageServiceCommunicationClient.CreateDifferentialFile(fileName, capacity, parentFileName, fileHandleId, isRetry), "CreateDifferentialFile");

            return
                new RemoteFileHandle(fileHandle, FileHandleMode.Create, fileHandle.BlockSize,
                    new DataProcessor(encryptionKey, fileHandle.BlockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, fileHandle.BlockSize), encryptionKey);
        }

        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="encryptionKeyId">The encryption key identifier.</param>
        /// <param name="encryptionKeyPassphrase">The encryption key passphrase.</param>
        /// <exception cref="InvalidOperationException">Encryption key passphrase is null or empty.</exception>
        public IReadFileHandle OpenFileForReading(string fileName, string encryptionKeyId, string encryptionKeyPassphrase)
        {
            Guid fileHandleId = Guid.NewGuid();
            FileHandleId fileHandle =
                WithRetry(isRetry => StorageServiceCommunicationClient.OpenFileForReading(fileName, encryptionKeyId, encryptionKeyPassphrase, fileHandleId, isRetry), "OpenFileForReading");
            // The key is derived after opening because the encrypted key comes back in the
            // returned handle.
            IEncryptionKey encryptionKey = GetEncryptionKey(encryptionKeyId, encryptionKeyPassphrase, fileHandle);

            return
                new RemoteFileHandle(fileHandle, FileHandleMode.Read, fileHandle.BlockSize,
                    new DataProcessor(encryptionKey, fileHandle.BlockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, fileHandle.BlockSize), encryptionKey);
        }

        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="encryptionKey">The encryption key.</param>
        public IReadFileHandle OpenFileForReading(string fileName, IEncryptionKey encryptionKey)
        {
            Guid fileHandleId = Guid.NewGuid();
            FileHandleId fileHandle =
                WithRetry(isRetry => StorageServiceCommunicationClient.OpenFileForReading(fileName, null, null, fileHandleId, isRetry), "OpenFileForReading");

            return
                new RemoteFileHandle(fileHandle, FileHandleMode.Read, fileHandle.BlockSize,
                    new DataProcessor(encryptionKey, fileHandle.BlockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, fileHandle.BlockSize), encryptionKey);
        }

        /// <summary>
        /// Opens the file for reading.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        /// <param name="fileHandleId">The local file handle id.</param>
        /// <param name="encryptionKey">The encryption key.</param>
        /// <param name="isForcedRetry">The flag designating if an operation is a second attempt.</param>
        public IReadFileHandle OpenFileForReading(
            string fileName, Guid fileHandleId, IEncryptionKey encryptionKey, bool isForcedRetry = false)
        {
            FileHandleId fileHandle =
                WithRetry(
                    isRetry => StorageServiceCommunicationClient.OpenFileForReading(fileName, null, null, fileHandleId, isRetry | isForcedRetry),
                    "OpenFileForReading");

            return
                new RemoteFileHandle(fileHandle, FileHandleMode.Read, fileHandle.BlockSize,
                    new DataProcessor(encryptionKey, fileHandle.BlockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, fileHandle.BlockSize), encryptionKey);
        }

        /// <summary>
        /// Creates or opens writable file.
        /// </summary>
        /// <param name="underlyingFileName">Name of underlying file.</param>
        /// <param name="capacity">The capacity.</param>
        /// <param name="encryptionKeyId">The encryption key identifier (either null or empty will use unencrypted reads).</param>
        /// <param name="encryptionKeyPassphrase">The encryption key passphrase.</param>
        /// <param name="deleteExisting">if set to <c>true</c> [delete existing].</param>
        /// <returns>
        /// Instance of read-write file handle.
        /// </returns>
        /// <exception cref="InvalidOperationException">Encryption key passphrase is null or empty.</exception>
        public IReadWriteFileHandle CreateOrOpenWritableFile(
            string underlyingFileName, ulong capacity, string encryptionKeyId, string encryptionKeyPassphrase, bool deleteExisting)
        {
            string dataFileName = GetWritableFileName(underlyingFileName);

            // Any writable handle this client still holds on the data file is closed without
            // committing before a new one is opened.
            ProcessExistingDataFileHandle(dataFileName, false);
            Guid fileHandleId = Guid.NewGuid();
            FileHandleId fileHandle =
                WithRetry(
                    isRetry =>
                        StorageServiceCommunicationClient.CreateOrOpenWritableFile(
                            dataFileName, underlyingFileName, capacity, encryptionKeyId, encryptionKeyPassphrase,
                            deleteExisting, fileHandleId, isRetry), "CreateOrOpenWritableFile");
            IEncryptionKey encryptionKey = GetEncryptionKey(encryptionKeyId, encryptionKeyPassphrase, fileHandle);

            return
                new RemoteFileHandle(fileHandle, FileHandleMode.ReadWriteDataFile, fileHandle.BlockSize,
                    new DataProcessor(encryptionKey, fileHandle.BlockSize, MemoryAllocator),
                    new CompressionDataProcessor(MemoryAllocator, fileHandle.BlockSize), encryptionKey);
        }

        /// <summary>
        /// Gets the file stats.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        public StorageServiceClientStats GetFileStats(IRemoteFileHandle fileHandle)
        {
            return ((RemoteFileHandle)fileHandle).Stats;
        }

        /// <summary>
        /// Writes the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="buffer">The buffer.</param>
        /// <exception cref="ArgumentException">Invalid file handle type.</exception>
        public void WriteFile(IWriteFileHandle fileHandle, ulong offset, uint length, byte[] buffer)
        {
            // The id is generated before any retry so that all attempts of one write share it.
            ulong operationId = GenerateOperationId();
            WriteFileInternal(fileHandle, offset, length, buffer, 0, operationId);
        }

        /// <summary>
        /// Writes the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bufferOffset">The buffer offset.</param>
        /// <exception cref="ArgumentException">Invalid file handle type.</exception>
        public void WriteFile(IWriteFileHandle fileHandle, ulong offset, uint length, byte[] buffer, uint bufferOffset)
        {
            ulong operationId = GenerateOperationId();
            WriteFileInternal(fileHandle, offset, length, buffer, bufferOffset, operationId);
        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <returns>
        /// Data.
        /// </returns>
        public byte[] ReadFile(IReadFileHandle fileHandle, ulong offset, uint length)
        {
            using (ITypedBuffer<byte> buffer = WithRetry(() => ReadFileInternal(fileHandle, offset, length), "ReadFile"))
            {
                if (buffer == null)
                {
                    // A fresh array is all zeros, which stands for an empty range.
                    return new byte[length];
                }

                return buffer.ToArray();
            }
        }

        /// <summary>
        /// Reads the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bufferOffset">The buffer offset.</param>
        /// <exception cref="ArgumentException">Provided buffer is invalid.</exception>
        public void ReadFile(IReadFileHandle fileHandle, ulong offset, uint length, byte[] buffer, uint bufferOffset)
        {
            // The check uses uint arithmetic, so a very large length plus bufferOffset can wrap
            // around and pass.
            if (length + bufferOffset > buffer.Length)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Provided buffer is invalid.");
                Logger.Error(message);
                throw new ArgumentException(message, "buffer");
            }

            using (ITypedBuffer<byte> actualData = WithRetry(() => ReadFileInternal(fileHandle, offset, length), "ReadFile"))
            {
                // A null result means an empty range. The destination range is then zeroed.
                if (actualData != null)
                {
                    using (Replay.Common.Containers.Contracts.Buffers.IBuffer destination = buffer.Pin())
                    {
                        MemoryHelpers.MemoryCopy(actualData.Ptr, IntPtr.Add(destination.Ptr, (int)bufferOffset), length);
                    }
                }
                else
                {
                    Array.Clear(buffer, (int)bufferOffset, (int)length);
                }
            }
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="request">The request.</param>
        public void CloseFile(IWriteFileHandle fileHandle, CloseFileRequest request)
        {
            CloseFileInternal(fileHandle, request);
        }

        /// <summary>
        /// Closes the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        public void CloseFile(IReadFileHandle fileHandle)
        {
            // The cast throws InvalidCastException for foreign handle types before any server call
            // is made.
            RemoteFileHandle _ = (RemoteFileHandle)fileHandle;
            WithRetry(isRetry => StorageServiceCommunicationClient.CloseReadOnlyFile(fileHandle.FileHandleId, isRetry), "CloseFile");
            // The handle is disposed only after the server close succeeds. If the close throws,
            // the handle stays undisposed.
            fileHandle.Dispose();
        }

        /// <summary>
        /// Checks whether the file exist.
        /// </summary>
        /// <param name="fileName">The file name.</param>
        public bool FileExist(string fileName)
        {
            return WithRetry(() => StorageServiceCommunicationClient.FileExist(fileName), "FileExist");
        }

        /// <summary>
        /// Keeps the alive.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        public void KeepAlive(IRemoteFileHandle fileHandle)
        {
            WithRetry(() => KeepAliveInternal(fileHandle), "KeepAlive");
        }

        /// <summary>
        /// Flushes the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <exception cref="ArgumentException">Invalid file handle type</exception>
        public void FlushFile(IWriteFileHandle fileHandle)
        {
            WithRetry(() => FlushFileInternal(fileHandle), "FlushFile");
        }

        /// <summary>
        /// Opens file for deletion.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public IDeletionFileHandle OpenFileForDeletion(string fileName)
        {
            Guid fileHandleId = Guid.NewGuid();
            return new DeletionFileHandle(WithRetry(isRetry => StorageServiceCommunicationClient.OpenFileForDeletion(fileName, fileHandleId, isRetry), "OpenFileForDeletion"));
        }

        /// <summary>
        /// Opens the file for modification.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>Handle for further operations.</returns>
        public FileHandleId OpenForModification(string fileName)
        {
            Guid fileHandleId = Guid.NewGuid();
            return WithRetry(isRetry => StorageServiceCommunicationClient.OpenFileForModification(fileName, fileHandleId, isRetry), "OpenForModification");
        }

        /// <summary>
        /// Closes the modification file.
        /// </summary>
        /// <param name="fileHandleId">The file handle identifier.</param>
        public void CloseModificationFile(FileHandleId fileHandleId)
        {
            WithRetry(isRetry => StorageServiceCommunicationClient.CloseModifyingFile(fileHandleId, isRetry), "CloseModificationFile");
        }

        /// <summary>
        /// Creates the base file from the differential file.
        /// </summary>
        /// <param name="differentialFileHandle">The differential file handle.</param>
        public void CreateBaseFromDifferential(FileHandleId differentialFileHandle)
        {
            WithRetry(isRetry => StorageServiceCommunicationClient.StartBaseFileCreation(differentialFileHandle, isRetry), "CreateBaseFromDifferential");

            // Polls every DelayBetweenGetStatusCallsMilliseconds with no timeout or cancellation.
            // The loop ends only when the server reports completion or a call throws.
            while (!WithRetry(isRetry => StorageServiceCommunicationClient.GetBaseFileCreationStatus(differentialFileHandle, isRetry), "CreateBaseFromDifferential"))
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
            }
        }

        /// <summary>
        /// Opens multiple files for deletion for given file names list.
        /// </summary>
        /// <param name="fileNames">The file names.</param>
        /// <param name="fileHandleIds">The file handle ids.</param>
        /// <param name="fileHandles">The file handles to open.</param>
        /// <param name="isForcedRetry">The flag designating if an operation is a second attempt.</param>
        /// <returns>
        /// Indicator whether operation succeeded or not.
        /// </returns>
        public bool TryOpenFilesForDeletion(string[] fileNames, Guid[] fileHandleIds, out IDeletionFileHandle[] fileHandles, bool isForcedRetry = false)
        {
            Guid operationId = Guid.NewGuid();
            // One operation id ties the start call to the result polls.
            WithRetry("StartOpenFilesForDeletion", isRetry => StorageServiceCommunicationClient.StartOpenFilesForDeletion(fileNames, fileHandleIds, operationId, isRetry | isForcedRetry));

            OpenFilesResponse result;
            while (true)
            {
                OpenFilesResponseAsync response =
                    WithRetry(
                        "GetAsyncOpenFilesForDeletionResult",
                        isRetry => StorageServiceCommunicationClient.GetAsyncOpenFilesForDeletionResult(operationId, fileHandleIds, isRetry | isForcedRetry));

                // Until Completed is set, Response is not read.
                if (response.Completed)
                {
                    result = response.Response;
                    break;
                }
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
            }

            if (result.Success)
            {
                fileHandles = result.FileHandles.Select(x => new DeletionFileHandle(x)).ToArray();
                return true;
            }
            else
            {
                string msg = string.Format(CultureInfo.InvariantCulture, "Failed to open files: {0}. Error message: {1}", String.Join(", ", fileNames),
                    result.FailureMessage);
                Logger.Error(msg);

                // On failure the out array is empty rather than null.
                fileHandles = new IDeletionFileHandle[0];
                return false;
            }
        }

        /// <summary>
        /// Opens multiple files for check for the given list of file names.
        /// </summary>
        /// <param name="fileNames">The file names.</param>
        /// <param name="fileHandleIds">The file handle ids.</param>
        /// <param name="fileHandles">The file handles to open.</param>
        /// <param name="isForcedRetry">The flag designating if an operation is a second attempt.</param>
        /// <returns>
        /// Indicator whether operation succeeded or not.
        /// </returns>
        public bool TryOpenFilesForCheck(string[] fileNames, Guid[] fileHandleIds, out FileHandleId[] fileHandles, bool isForcedRetry = false)
        {
            Guid operationId = Guid.NewGuid();
            WithRetry(isRetry => StorageServiceCommunicationClient.StartOpenFilesForCheck(fileNames, fileHandleIds, operationId, isRetry | isForcedRetry),
                "TryOpenFilesForCheck");
            OpenFilesResponse result;
            while (true)
            {
                OpenFilesResponseAsync response =
                    WithRetry(
                        isRetry => StorageServiceCommunicationClient.GetAsyncOpenFilesForCheckResult(operationId, fileHandleIds, isRetry | isForcedRetry),
                        "TryOpenFilesForCheck");

                if (response.Completed)
                {
                    result = response.Response;
                    break;
                }
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
            }

            if (result.Success)
            {
                fileHandles = result.FileHandles.ToArray();
                return true;
            }
            else
            {
                string msg = string.Format(CultureInfo.InvariantCulture, "Failed to open files for check: {0}. Error message: {1}", String.Join(", ", fileNames),
                    result.FailureMessage);
                Logger.Error(msg);

                fileHandles = new FileHandleId[0];
                return false;
            }
        }

        /// <summary>
        /// Closes the deletion file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        public void CloseDeletionFile(IDeletionFileHandle fileHandle)
        {
            WithRetry(isRetry => StorageServiceCommunicationClient.CloseDeletionFile(fileHandle.FileHandleId, isRetry), "CloseDeletionFile");
        }

        /// <summary>
        /// Closes the deletion files.
        /// </summary>
        /// <param name="fileHandles">The file handles.</param>
        public void CloseDeletionFiles(IDeletionFileHandle[] fileHandles)
        {
            WithRetry(isRetry => StorageServiceCommunicationClient.CloseDeletionFiles(fileHandles.Select(x => x.FileHandleId), isRetry), "CloseDeletionFiles");
        }

        /// <summary>
        /// Closes the check file.
        /// </summary>
        /// <param name="fileHandleId">The file handle ids.</param>
        public void CloseCheckFile(FileHandleId fileHandleId)
        {
            WithRetry(isRetry => StorageServiceCommunicationClient.CloseCheckFile(fileHandleId, isRetry), "CloseCheckFile");
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        public void DeleteFile(IDeletionFileHandle fileHandle)
        {
            // Each poll sleeps 100 ms and the loop has no upper bound.
            WithRetry(() => StorageServiceCommunicationClient.StartDeletingFile(fileHandle.FileHandleId), "DeleteFile");

            while (!WithRetry(isRetry => StorageServiceCommunicationClient.GetDeleteFileStatus(fileHandle.FileHandleId, isRetry), "DeleteFile"))
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
            }
        }

        /// <summary>
        /// Updates the configuration.
        /// </summary>
        public void UpdateConfiguration()
        {
            WithRetry(() => StorageServiceCommunicationClient.UpdateConfiguration(), "UpdateConfiguration");
        }

        bool IStorageServiceClientInternal.IsConnectionAlive()
        {
            return IsConnectionAlive();
        }

        /// <summary>
        /// Gets the file's individual change bitmap stored on a service side.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public IBitmap GetFileIndividualBitmap(string fileName)
        {
            Stream responseStream = WithRetry(() => StorageServiceCommunicationClient.GetFileIndividualBitmap(fileName), "GetFileIndividualBitmap");
            using (MemoryStream memoryStream = new MemoryStream())
            {
                // The response is buffered fully in memory and rewound to 0, because the bitmap is
                // loaded from the start of the copy.
                responseStream.CopyTo(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);

                // Start at size 0 and let Load fill the bitmap from the stream.
                SparseBitmap result = new SparseBitmap(0);
                result.Load(memoryStream);

                return result;
            }
        }

        /// <summary>
        /// Gets the file's cumulative change bitmap stored on a service side.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public IBitmap GetFileCumulativeBitmap(string fileName)
        {
            Stream responseStream = WithRetry(() => StorageServiceCommunicationClient.GetFileCumulativeBitmap(fileName), "GetFileCumulativeBitmap");
            using (MemoryStream memoryStream = new MemoryStream())
            {
                responseStream.CopyTo(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);

                SparseBitmap result = new SparseBitmap(0);
                result.Load(memoryStream);

                return result;
            }
        }

        /// <summary>
        /// Gets the file's corruption bitmap stored on a service side.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public IBitmap GetFileCorruptionBitmap(string fileName)
        {
            Stream responseStream = WithRetry(() => StorageServiceCommunicationClient.GetFileCorruptionBitmap(fileName), "GetFileCorruptionBitmap");
            using (MemoryStream memoryStream = new MemoryStream())
            {
                responseStream.CopyTo(memoryStream);
                memoryStream.Seek(0, SeekOrigin.Begin);

                SparseBitmap result = new SparseBitmap(0);
                result.Load(memoryStream);

                return result;
            }
        }

        /// <summary>
        /// Deletes the file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void DeleteFile(string fileName)
        {
            DeleteFileInternal(fileName);
        }

        /// <summary>
        /// Gets name of the writable file.
        /// </summary>
        /// <param name="underlyingFileName">Name of the underlying file.</param>
        public string GetWritableFileName(string underlyingFileName)
        {
            return StorageServiceNamingHelper.GetWritableFileName(underlyingFileName, ClientId);
        }

        /// <summary>
        /// Executes a data integrity check task on the server.
        /// </summary>
        /// <param name="fileHandleId">The file handle identifier.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        public FileDataIntegrityCheckResult DataIntegrityCheck(FileHandleId fileHandleId, CancellationToken cancellationToken)
        {
            WithRetry(isRetry => StorageServiceCommunicationClient.StartDataIntegrityCheck(fileHandleId, isRetry), "DataIntegrityCheck");
            FileDataIntegrityCheckResult checkResult = WithRetry(isRetry => StorageServiceCommunicationClient.GetDataIntegrityCheckStatus(fileHandleId, isRetry), "DataIntegrityCheck");
            // Cancellation is checked only after a sleep, so a cancel is noticed within about one
            // poll interval. After a stop, the last status read before cancelling is returned,
            // which may have Finished set to false.
            while (!checkResult.Finished)
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
                if (cancellationToken.IsCancellationRequested)
                {
                    WithRetry(isRetry => StorageServiceCommunicationClient.StopFileDataIntegrityCheck(fileHandleId, isRetry), "DataIntegrityCheck");
                    break;
                }
                checkResult = WithRetry(isRetry => StorageServiceCommunicationClient.GetDataIntegrityCheckStatus(fileHandleId, isRetry), "DataIntegrityCheck");
            }
            return checkResult;
        }

        #endregion

        #region Disposable support

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources, false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Only sets a flag. This class releases no resources of its own.
            if (disposing && !_disposed)
            {
                _disposed = true;
            }
        }

        #endregion

        #region StorageServiceClientBase Implementation

        /// <summary>
        /// Determines whether the connection is alive.
        /// </summary>
        /// <returns>
        /// Indicates whether the connection is alive.
        /// </returns>
        protected override bool IsConnectionAlive()
        {
            return StorageServiceCommunicationClient.IsConnectionAlive();
        }

        /// <summary>
        /// Establishes the connection.
        /// </summary>
        protected override void EstablishConnection(bool forceReconnect = false)
        {
            StorageServiceCommunicationClient.EstablishConnection(forceReconnect);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Validates the create file arguments.
        /// </summary>
        /// <param name="capacity">The capacity.</param>
        /// <param name="blockSize">Size of the block.</param>
        /// <exception cref="System.ArgumentException">Capacity should be equal or greater than block size. Capacity: {capacity}, block size: {blockSize}</exception>
        private static void ValidateCreateFileArguments(ulong capacity, uint blockSize)
        {
            // Equal values are allowed, so capacity equal to blockSize passes.
            if (capacity < blockSize)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Capacity should be equal or greater than block size. Capacity: {0}, block size: {1}", capacity, blockSize), "capacity");
            }
        }

        /// <summary>
        /// Gets the encryption key.
        /// </summary>
        /// <param name="encryptionKeyId">The encryption key identifier.</param>
        /// <param name="encryptionKeyPassphrase">The encryption key passphrase.</param>
        /// <param name="fileHandleId">The file handle identifier.</param>
        private static IEncryptionKey GetEncryptionKey(string encryptionKeyId, string encryptionKeyPassphrase, FileHandleId fileHandleId)
        {
            IEncryptionKey encryptionKey = null;

            // A null or empty key id means unencrypted data, and a null key is returned. A key id
            // without a passphrase throws.
            if (!String.IsNullOrEmpty(encryptionKeyId))
            {
                if (string.IsNullOrEmpty(encryptionKeyPassphrase))
                {
                    throw new InvalidOperationException("Encryption key passphrase is null or empty.");
                }

                encryptionKey = new EncryptionKey(EncryptionActions.Decrypt(fileHandleId.EncryptedKey, encryptionKeyPassphrase));
            }

            return encryptionKey;
        }

        /// <summary>
        /// Keeps the alive internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        private void KeepAliveInternal(IRemoteFileHandle fileHandle)
        {
            StorageServiceCommunicationClient.KeepAlive(fileHandle.FileHandleId);
        }

        /// <summary>
        /// Flushes the file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        private void FlushFileInternal(IWriteFileHandle fileHandle)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;
            // Flushing a Create-mode handle is only logged, not rejected. Any mode other than
            // Create or ReadWriteDataFile throws.
            if (remoteFileHandle.Mode == FileHandleMode.Create)
            {
                string message = string.Format(CultureInfo.InvariantCulture, "Trying to flush not writable data file, file handle id: '{0}', file handle mode: '{1}'", fileHandle.FileHandleId, remoteFileHandle.Mode);
                Logger.Error(message);
            }
            else if (remoteFileHandle.Mode == FileHandleMode.ReadWriteDataFile)
            {
                FlushDataFile(fileHandle);
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid file handle type"), "fileHandle");
            }
        }

        /// <summary>
        /// Flushes the file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        private void FlushDataFile(IWriteFileHandle fileHandle)
        {
            StorageServiceCommunicationClient.FlushWritableFile(fileHandle.FileHandleId);
        }

        /// <summary>
        /// Writes the file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bufferOffset">The buffer offset.</param>
        /// <param name="operationId">The operation id.</param>
        private void WriteFileInternal(IWriteFileHandle fileHandle, ulong offset, uint length, byte[] buffer, uint bufferOffset, ulong operationId)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;

            if (remoteFileHandle.Mode == FileHandleMode.Create)
            {
                WriteRegularFileInternal(fileHandle, offset, length, buffer, bufferOffset, operationId);
            }
            else if (remoteFileHandle.Mode == FileHandleMode.ReadWriteDataFile)
            {
                // Only data-file writes are retried here. Regular files go through
                // WriteRegularFileInternal with the operation id generated once per public call.
                WithRetry(() => WriteDataFileInternal(fileHandle, offset, length, buffer, bufferOffset), "WriteFileInternal");
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid file handle type"), "fileHandle");
            }
        }

        /// <summary>
        /// Writes to a file being created: sends the dedupe keys of the blocks, then the processed
        /// data of the blocks that the service reports missing. A last partial block is padded with
        /// zeros.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="buffer">The buffer.</param>
        /// <param name="bufferOffset">The buffer offset.</param>
        /// <param name="operationId">The operation id.</param>
        private void WriteRegularFileInternal(IWriteFileHandle fileHandle, ulong offset, uint length, byte[] buffer, uint bufferOffset, ulong operationId)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;
            uint blockSize = fileHandle.BlockSize;
            uint blocksCount = (length + blockSize - 1) / blockSize;
            byte[] alignedData = new byte[blocksCount * blockSize];
            Buffer.BlockCopy(buffer, (int)bufferOffset, alignedData, 0, (int)length);
            BlockNumber[] blockNumbers = Enumerable.Range(0, (int)blocksCount)
                .Select(i => new BlockNumber { AbsoluteOffset = offset + (ulong)i * blockSize, RelativeOffset = (uint)i }).ToArray();

            using (ITypedBuffer<byte> data = MemoryAllocator.AllocateTypedBuffer(alignedData))
            using (ITypedBuffer<BlockNumber> blockNumbersBuffer = MemoryAllocator.AllocateTypedBuffer(blockNumbers))
            {
                fileHandle.DataProcessor.CalculateDedupeKeys(data, blockNumbersBuffer, out ITypedBuffer<BlockDescriptor> blockDescriptors);
                MissingBlocksData missingBlocksData = default(MissingBlocksData);
                using (blockDescriptors)
                {
                    WithRetry(isRetry =>
                    {
                        var dedupeKeysInfo = new DedupeKeysInfo { Blocks = blockDescriptors, OperationId = operationId, FileHandleId = remoteFileHandle.FileHandleId, IsRetry = isRetry };
                        Stream responseStream;
                        using (Stream keysStream = StreamComposer.ComposeDedupeKeysStream(dedupeKeysInfo))
                        {
                            responseStream = StorageServiceCommunicationClient.SendDedupeKeysStream(keysStream);
                            Interlocked.Add(ref remoteFileHandle.Stats.BytesSent, keysStream.Length);
                        }

                        using (responseStream)
                        {
                            missingBlocksData = StreamComposer.ParseMissingBlockNumbersStream(responseStream);
                        }
                    }, "WriteRegularFileInternal");
                }

                using (missingBlocksData)
                {
                    if (missingBlocksData.OperationId != operationId)
                    {
                        throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Invalid operation ID came from the server. Expected id {0}. Got id {1}", operationId, missingBlocksData.OperationId));
                    }

                    if (missingBlocksData.BlockDescriptors.ElementCount == 0)
                    {
                        return;
                    }

                    fileHandle.DataProcessor.CompressData(data, missingBlocksData.BlockDescriptors, out ITypedBuffer<byte> compressedData, out uint compressedDataSize, out ITypedBuffer<NasRecordMetadataDescriptor> recordsMetadata);
                    using (compressedData)
                    using (recordsMetadata)
                    {
                        WithRetry(isRetry =>
                        {
                            using (Stream blocksStream = StreamComposer.ComposeBlocksDataStream(recordsMetadata, compressedData, compressedDataSize, operationId, remoteFileHandle.FileHandleId, isRetry))
                            {
                                long blocksStreamLength = blocksStream.Length;
                                StorageServiceCommunicationClient.SendMissingBlocksStream(blocksStream);
                                Interlocked.Add(ref remoteFileHandle.Stats.BytesSent, blocksStreamLength);
                            }
                        }, "WriteRegularFileInternal");
                    }
                }
            }
        }

        /// <summary>
        /// Writes the data file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="originalData">The data.</param>
        /// <param name="originalDataOffset">The data offset.</param>
        private unsafe void WriteDataFileInternal(IWriteFileHandle fileHandle, ulong offset, uint length, byte[] originalData, uint originalDataOffset)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;

            DataExtensions.GetAlignedOffsetAndLength(offset, length, out ulong alignedOffset, out uint alignedLength, fileHandle.BlockSize);

            ITypedBuffer<byte> data = null;
            try
            {
                // A copy into a freshly allocated buffer of alignedLength is needed when the
                // length is not block-aligned or the data does not start at index 0. Otherwise the
                // caller's array is wrapped directly.
                if (alignedLength != length || originalDataOffset != 0)
                {
                    // Aligned memory should be allocated in case we need to pad the buffer
                    data = MemoryAllocator.AllocateTypedBuffer<byte>(alignedLength);
                    using (Replay.Common.Containers.Contracts.Buffers.IBuffer dataPtr = originalData.Pin())
                    {
                        // Only length bytes are copied into the aligned buffer, so the tail up to
                        // alignedLength is whatever the allocator provides.
                        MemoryHelpers.MemoryCopy(IntPtr.Add(dataPtr.Ptr, (int)originalDataOffset), data.Ptr, length);
                    }
                }
                else
                {
                    data = MemoryAllocator.AllocateTypedBuffer(originalData);
                }

                using (ITypedBuffer<byte> compressedData = MemoryAllocator.AllocateTypedBuffer<byte>(alignedLength))
                using (ITypedBuffer<NasRecordMetadata> recordMetadata = MemoryAllocator.AllocateTypedBuffer<NasRecordMetadata>(alignedLength / fileHandle.BlockSize))
                {
                    fileHandle.CompressionDataProcessor.CompressData(data, compressedData, out uint compressedLength,
                        recordMetadata);

                    // The stream carries the caller's unaligned offset and length, while the
                    // compressed payload covers the aligned range.
                    using (Stream stream = StreamComposer.ComposeCompressedDataStream(remoteFileHandle.FileHandleId, offset, length, compressedData, compressedLength, recordMetadata))
                    {
                        StorageServiceCommunicationClient.WriteWritableFile(stream);
                        // Interlocked keeps the counter correct when several writes share one
                        // handle concurrently. The count is the composed stream length, not the
                        // raw data length.
                        Interlocked.Add(ref remoteFileHandle.Stats.BytesSent, stream.Length);
                    }
                }
            }
            finally
            {
                // Disposed in finally so the buffer is released even when compression or the send
                // throws. WithRetry may call this method again, and each attempt allocates afresh.
                data?.Dispose();
            }
        }

        /// <summary>
        /// Deletes the file internal.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        private void DeleteFileInternal(string fileName)
        {
            // Any open writable handle on the file is closed with committed changes before
            // deletion starts.
            ProcessExistingDataFileHandle(fileName, true);
            Guid fileHandleId = Guid.NewGuid();
            FileHandleId fileHandle = WithRetry(isRetry => StorageServiceCommunicationClient.OpenFileForDeletion(fileName, fileHandleId, isRetry), "DeleteFileInternal");
            WithRetry(() => StorageServiceCommunicationClient.StartDeletingFile(fileHandle), "DeleteFileInternal");

            while (!WithRetry(isRetry => StorageServiceCommunicationClient.GetDeleteFileStatus(fileHandle, isRetry), "DeleteFileInternal"))
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
            }
        }

        /// <summary>
        /// Closes the file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="request">The request.</param>
        private void CloseFileInternal(IWriteFileHandle fileHandle, CloseFileRequest request)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;
            if (remoteFileHandle.Mode == FileHandleMode.Create)
            {
                CloseRegularFileInternal(fileHandle, request);
            }
            else if (remoteFileHandle.Mode == FileHandleMode.ReadWriteDataFile)
            {
                CloseDataFileInternal(fileHandle, request);
            }
            else
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid file handle type"), "fileHandle");
            }

            fileHandle.Dispose();
        }

        /// <summary>
        /// Closes the data file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="request">The request.</param>
        private void CloseDataFileInternal(IWriteFileHandle fileHandle, CloseFileRequest request)
        {
            RemoteFileHandle handle = (RemoteFileHandle)fileHandle;
            WithRetry(isRetry => StorageServiceCommunicationClient.CloseWritableFile(handle.FileHandleId, request, isRetry), "CloseDataFileInternal");
        }

        /// <summary>
        /// Closes the regular file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="request">The request.</param>
        private void CloseRegularFileInternal(IWriteFileHandle fileHandle, CloseFileRequest request)
        {
            RemoteFileHandle handle = (RemoteFileHandle)fileHandle;
            WithRetry(isRetry => StorageServiceCommunicationClient.StartClosingFile(handle.FileHandleId, request, isRetry), "CloseRegularFileInternal");

            // A commit is polled through the close status. Without a commit, completion is polled
            // through the delete status, because the uncommitted file is deleted rather than
            // closed.
            if (request.CommitChanges)
            {
                while (!WithRetry(isRetry => StorageServiceCommunicationClient.GetCloseFileStatus(handle.FileHandleId, isRetry), "CloseRegularFileInternal"))
                {
                    Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
                }

                return;
            }

            while (!WithRetry(isRetry => StorageServiceCommunicationClient.GetDeleteFileStatus(handle.FileHandleId, isRetry), "CloseRegularFileInternal"))
            {
                Thread.Sleep(TimeSpan.FromMilliseconds(DelayBetweenGetStatusCallsMilliseconds));
            }
        }

        /// <summary>
        /// Reads the file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <exception cref="System.ArgumentException">Invalid file handle type</exception>
        private ITypedBuffer<byte> ReadFileInternal(IReadFileHandle fileHandle, ulong offset, uint length)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;

            if (remoteFileHandle.Mode == FileHandleMode.Read || remoteFileHandle.Mode == FileHandleMode.ReadWriteDataFile || remoteFileHandle.Mode == FileHandleMode.ReadDataFile)
            {
                return ReadAnyFileInternal(fileHandle, offset, length, remoteFileHandle.Mode);
            }

            throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Invalid file handle type"), "fileHandle");
        }

        /// <summary>
        /// Reads the any file internal.
        /// </summary>
        /// <param name="fileHandle">The file handle.</param>
        /// <param name="offset">The offset.</param>
        /// <param name="length">The length.</param>
        /// <param name="mode">The mode.</param>
        private unsafe ITypedBuffer<byte> ReadAnyFileInternal(IReadFileHandle fileHandle, ulong offset, uint length, FileHandleMode mode)
        {
            RemoteFileHandle remoteFileHandle = (RemoteFileHandle)fileHandle;
            DataExtensions.GetAlignedOffsetAndLength(offset, length, out ulong alignedOffset, out uint alignedLength, fileHandle.BlockSize);

            Stream stream = mode == FileHandleMode.Read ? StorageServiceCommunicationClient.ReadFile(remoteFileHandle.FileHandleId, alignedOffset, alignedLength) : StorageServiceCommunicationClient.ReadWritableFile(remoteFileHandle.FileHandleId, alignedOffset, alignedLength);
            using (stream)
            using (ReadBlocksDataInfo readBlocksDataInfo = StreamComposer.ParseReadBlocksDataStream(stream))
            {
                ITypedBuffer<byte> compressedData = readBlocksDataInfo.Data;
                NasRecordType nasRecordType = readBlocksDataInfo.RecordType;

                ITypedBuffer<NasRecordMetadata> recordMetadata = null;
                try
                {
                    // This value is needed to address the compressed record data. Normally, it is 'blockSize', and we need different value only for uglyRecords.
                    uint uncompressedRecordSize = fileHandle.BlockSize;

                    if (nasRecordType == NasRecordType.Normal)
                    {
                        recordMetadata = readBlocksDataInfo.RecordsMetadataNormal;
                    }
                    else
                    {
                        // So, if we have ugly records, then this value should be 'blockSize / 4'.
                        uncompressedRecordSize = fileHandle.BlockSize / 4;

                        // Ugly records arrive grouped, so their per-record metadata is flattened
                        // into one buffer in group order. That buffer is allocated here and
                        // therefore released in the finally block below.
                        recordMetadata = MemoryAllocator.AllocateTypedBuffer(
                            readBlocksDataInfo.RecordsMetadataUgly
                                .SelectMany(x => x.Records).ToArray());
                    }

                    // Counted as the metadata array size plus the compressed payload, so the
                    // statistic reflects bytes as they arrived, not the decompressed size. For
                    // example, 4 records and 1,000 compressed bytes count as 4 *
                    // sizeof(NasRecordMetadata) + 1,000.
                    var bytesReceived = recordMetadata.ElementCount * sizeof(NasRecordMetadata) + compressedData.ElementCount;
                    Interlocked.Add(ref remoteFileHandle.Stats.BytesReceived, bytesReceived);

                    // Decompression runs only when at least one record has a non-zero original
                    // size. If every record reports zero, the range is treated as empty and no
                    // data buffer is passed on.
                    if (recordMetadata.Any(x => x.OriginalSize != 0))
                    {
                        // There are actual compressed data.
                        fileHandle.DataProcessor.DecompressData(compressedData, recordMetadata, uncompressedRecordSize, out ITypedBuffer<byte> actualData);
                        using (actualData)
                        {
                            return ComposeUnalignedResultIfNeeded(offset, length, alignedOffset, alignedLength, actualData);
                        }
                    }

                    // The requested block is empty
                    return ComposeUnalignedResultIfNeeded(offset, length, alignedOffset, alignedLength, null);
                }
                finally
                {
                    recordMetadata?.Dispose();
                }
            }
        }

        /// <summary>
        /// Processes the existing data file handle.
        /// </summary>
        /// <param name="fileName">Name of data file.</param>
        /// <param name="commitChanges">Whether to commit changes when closing file handle.</param>
        private void ProcessExistingDataFileHandle(string fileName, bool commitChanges)
        {
            FileHandleInfoCollection fileHandles = WithRetry(() => StorageServiceCommunicationClient.GetClientFileHandles(ClientId), "ProcessExistingDataFileHandle");
            // Only handles of type ReadWriteDataFileOverMemory are matched, with names compared
            // case-insensitively. At most the first match is closed.
            FileHandleInfo dataFileHandle = fileHandles.FirstOrDefault(x =>
                string.Compare(x.FileHandleId.Name, fileName, StringComparison.OrdinalIgnoreCase) == 0 &&
                x.FileHandleType == FileHandleTypeInfo.ReadWriteDataFileOverMemory);

            if (dataFileHandle != null)
            {
                try
                {
                    CloseFileRequest request = new CloseFileRequest { CommitChanges = commitChanges };
                    WithRetry(isRetry => StorageServiceCommunicationClient.CloseWritableFile(dataFileHandle.FileHandleId, request, isRetry), "ProcessExistingDataFileHandle");
                }
                catch (FileHandleNotFoundException ex)
                {
                    Logger.DebugException(ex, "Data file has been already closed");
                }
            }
        }

        #endregion
        #region Fields

        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();

        #endregion
    }
}
#pragma warning restore SA1518
