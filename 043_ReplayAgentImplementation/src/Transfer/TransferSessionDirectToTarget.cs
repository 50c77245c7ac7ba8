#region Import

using System;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts.Storage;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Runtime.InteropServices;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage.Win32Api.NativeTypes;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Implementation.Storage;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Encryption;
using Replay.Common.Contracts.TevoLib;
using Replay.ServiceHost.Implementation.Hosting;
using Replay.Localization.Base.Contracts;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Drivers;
using Replay.Common.Contracts.Settings;
using Replay.Common.O3E.Phantom.Contracts;
using Replay.Common.O3E.Phantom.Contracts.O3EFileSystem.Data;
using System.Globalization;

#endregion

namespace Replay.Agent.Implementation.Transfer
{
    /// <summary>
    /// Transfers snapshot data directly from the current host to QoreStor repository
    /// </summary>
    public class TransferSessionDirectToTarget : TransferSessionBase, ITransferSessionDirectToTarget
    {
        /// <summary>
        /// Maximum count of simultaneous operations in write queue
        /// </summary>
        private const uint ReadWriteOperationCollectionCapacity = 16;

        /// <summary>
        /// Object synchronization lock
        /// </summary>
        private readonly object _theLock = new object();

        /// <summary>
        /// QoreStor connection factory
        /// </summary>
        private readonly IO3EConnectionFactory _connectionFactory;

        /// <summary>
        /// Server credentials holder
        /// </summary>
        private readonly IO3EServerCredentialsHolder _credentialsHolder;

        /// <summary>
        /// QoreStor connection information
        /// </summary>
        private IO3EConnection _connection;

        /// <summary>
        /// Logger instance.
        /// </summary>
        private static readonly Replay.Logging.ILogger _logger = Replay.Logging.LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Volume transfer context
        /// </summary>
        private VolumeTransferContext _volumeTransferContext;

        /// <summary>
        /// Snapshot file bitmap.
        /// </summary>
        private IBitmap _writtenBitmap;

        /// <summary>
        /// Transfer session constructor
        /// </summary>
        protected TransferSessionDirectToTarget(string agentHostName, TakeSnapshotRequest request,
            CancellationToken cancellationToken,
             IStorageService storageService, IShadowCopy shadowCopy,
            Dictionary<VolumeName, VolumeInfo> volumes, Dictionary<VolumeName, Exception> errorVolumes, AgentTransferSettings transferSettings,
            Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            IList<ExcludedWriterStatus> excludedWritersStatuses, IO3EConnectionFactory connectionFactory,
            IO3EServerCredentialsHolder credentialsHolder, IBlockChecksumReaderFactory blockChecksumReaderFactory)
            : base(agentHostName, request, cancellationToken, storageService, shadowCopy, volumes, errorVolumes, transferSettings,
                shadowCopyFiles, excludedWritersStatuses, blockChecksumReaderFactory)
        {
            // A non-empty transfer encryption key selects "2" for SECURE_CONNECT and anything else
            // selects "0". The variable is process-wide, so the last session constructed in the
            // process decides the value for every later connection.
            if (request.TransferEncryptionKey != null &&
                request.TransferEncryptionKey.Any())
            {
                Environment.SetEnvironmentVariable("SECURE_CONNECT", "2",
                    EnvironmentVariableTarget.Process);
            }
            else
            {
                Environment.SetEnvironmentVariable("SECURE_CONNECT", "0",
                    EnvironmentVariableTarget.Process);
            }

            // The connection is not opened here. It is created lazily by ConnectToO3EDevice, so
            // _connection stays null until that call succeeds.
            this._connectionFactory = connectionFactory;
            this._credentialsHolder = credentialsHolder;
        }

        #region ITransferSessionDirectToTarget

        /// <summary>
        /// Connects to QoreStor.
        /// </summary>
        /// <param name="connectionInfo">Connection information.</param>
        public void ConnectToO3EDevice(O3EConnectionParameters connectionInfo)
        {
            lock (_theLock)
            {
                // Only the first call creates a connection, and later calls with different
                // parameters are ignored. The lock keeps two concurrent callers from each creating
                // a connection and leaking one.
                if (_connection == null)
                {
                    string serverAddress = ResolveO3EServerAddress(connectionInfo);

                    _logger.Debug("Resolved '{0}' QoreStor server address", serverAddress);

                    // This mutates the caller's credentials object, so the resolved host is what
                    // both the connection and the credentials holder below see.
                    connectionInfo.Credentials.Host = serverAddress;

                    _connection = _connectionFactory.Create(connectionInfo);

                    // The credentials are stored only after Create returns. If Create throws, the
                    // holder keeps its previous value and _connection stays null.
                    _credentialsHolder.O3EServerCredentials = connectionInfo.Credentials;
                }
            }
        }

        /// <summary>
        /// Starts data transfer to QoreStor.
        /// </summary>
        /// <param name="volume">Volume to transfer.</param>
        /// <param name="transferInfo">Snapshot tranfer information.</param>
        public virtual void StartDataTransfer(VolumeName volume, O3EVolumeTransferParameters transferInfo)
        {
            VolumeInfo volumeInfo;
            if (!Volumes.TryGetValue(volume, out volumeInfo))
            {
                throw new InvalidOperationException(string.Format(
                    CultureInfo.InvariantCulture,
                    "Volume '{0}' has not been found", volume));
            }

            // Only one volume is tracked per session. Starting a new volume discards the previous
            // context, and its Dispose waits for the old read and write tasks to finish.
            if (_volumeTransferContext != null)
            {
                if (_volumeTransferContext.Stage != O3EDirectToTargetTransferStage.None &&
                    _volumeTransferContext.Stage != O3EDirectToTargetTransferStage.Finished)
                {
                    _logger.Warn("Previous volume '{0}' transfer was not finished but new transfer for volume '{1}' has been started.",
                        _volumeTransferContext.VolumeInfo.VolumeName, volume.DisplayName);
                }

                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }

            // Each set bit stands for one 8192-byte block. For example, 1000 set bits give 1000 *
            // 8192 = 8,192,000 bytes to transfer. The cast to long before multiplying keeps large
            // volumes from overflowing a 32-bit product.
            IBitmap changedBlocks = transferInfo.GetBitmap();

            _volumeTransferContext = new VolumeTransferContext()
            {
                VolumeInfo = volumeInfo,
                Bitmap = changedBlocks,
                BytesTransferred = 0,
                TotalBytesToTransfer = (long)changedBlocks.CountSetBits() * Constants.RepositorySectorSize,
                CancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(CancellationToken),
                Stage = O3EDirectToTargetTransferStage.None
            };

            // The task runs in the background, and its exceptions are swallowed here. Failures
            // reach callers only through context.Exception, as reported by
            // GetDataTransferProgress.
            Task.Factory.StartNew(() => DataTransferTask(_volumeTransferContext, transferInfo,
                transferInfo.LowLevelConfiguration.WriteBufferSize, transferInfo.ParallelWrites), CancellationToken, TaskCreationOptions.LongRunning,
                        TaskScheduler.Default).IgnoreExceptions();
        }

        /// <summary>
        /// Gets data transfer progress.
        /// </summary>
        /// <returns>Transfer progress.</returns>
        public TransferProgressInfo GetDataTransferProgress()
        {
            var result = new TransferProgressInfo();

            // Calling this before StartDataTransfer returns an error object rather than throwing,
            // so progress polling never faults.
            if (_volumeTransferContext == null)
            {
                result.Error = new WCFClientBase.ServerError(new InvalidOperationException("Transfer has not been started"));
            }
            else
            {
                // Interlocked.Read gives a non-torn read of the 64-bit counters while several
                // writer tasks are adding to them.
                result.Transferred = (ulong)Interlocked.Read(ref _volumeTransferContext.BytesTransferred);
                result.TotalBytesToTransfer = (ulong)Interlocked.Read(ref _volumeTransferContext.TotalBytesToTransfer);
                result.TransferStage = _volumeTransferContext.Stage;

                // A zero value means the snapshot data writer has not been created yet, so the
                // field is left unset.
                if (_volumeTransferContext.SnapshotFileScid != 0)
                {
                    result.SnapshotFileScid = _volumeTransferContext.SnapshotFileScid;
                }

                if (_volumeTransferContext.Exception != null)
                {
                    string message = "Failed to send data to QoreStor repository";

                    var o3eException = _volumeTransferContext.Exception as O3EException;
                    // Only a DiskOutOfSpace error gets its own message. Every other failure,
                    // including an aggregate of several, gets the generic text.
                    if (o3eException != null && o3eException.ErrorCode == ErrorCode.NoSpace)
                    {
                        message = "Failed to send data due to no space in the QoreStor repository";
                    }

                    result.Error = new WCFClientBase.ServerError(new TransferFailedException(message, _volumeTransferContext.Exception));
                }
            }

            return result;
        }

        /// <summary>
        /// Cancels transfer.
        /// </summary>
        /// <param name="volumeName">Volume to pause for.</param>
        public void Cancel(VolumeName volumeName)
        {
            if (_volumeTransferContext == null)
            {
                _logger.Warn("Transfer context is null so cannot cancel transferring from volume '{0}'", volumeName);
                return;
            }
            // Cancelling a volume that is not the current one is treated as a caller error, not
            // silently ignored.
            if (_volumeTransferContext.VolumeInfo.VolumeName != volumeName)
            {
                throw new ArgumentException(
                    string.Format(
                        CultureInfo.InvariantCulture,
                        "Requested cancelation for volume '{0}' however currently transferred volume is '{1}'",
                        volumeName,
                        _volumeTransferContext.VolumeInfo.VolumeName),
                    "volumeName");
            }

            // The source becomes null after the context is disposed, so a cancel that arrives
            // after completion does nothing.
            if (_volumeTransferContext.CancellationTokenSource != null)
            {
                _volumeTransferContext.CancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Gets bitmap of blocks transferred with "store individual snapshot" flag.
        /// </summary>
        /// <param name="volume">Volume to retrieve bitmap for.</param>
        /// <returns>Bitmap for previously transferred individual snapshot</returns>
        public IBitmap GetWrittenIndividualSnapshotBitmap(VolumeName volume)
        {
            // _writtenBitmap is set only after all read and write tasks complete without error.
            // Any failed or unfinished transfer leaves it null.
            if (_writtenBitmap == null)
            {
                throw new InvalidOperationException("Transfer has not finished properly, bitmap is empty");
            }

            return _writtenBitmap;
        }

        /// <summary>
        /// Cancels all the requests in progress for a current volume, if exists.
        /// </summary>
        public override void Cancel()
        {
            // The session-wide cancel simply forwards to the current volume, and does nothing when
            // no transfer has been started.
            if(_volumeTransferContext != null)
            {
                this.Cancel(_volumeTransferContext.VolumeInfo.VolumeName);
            }
        }

        /// <summary>
        /// Deletes session data releasing all the resources.
        /// </summary>
        public override void Delete(bool backupSucceeded)
        {
            // The base cleanup runs first, then the volume context, which waits for worker tasks,
            // then the connection. The connection must outlive the tasks that write through it.
            base.Delete(backupSucceeded);

            if(_volumeTransferContext != null)
            {
                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }

            if (_connection != null)
            {
                _connection.Dispose();
                _connection = null;
            }
        }
        #endregion

        /// <summary>
        /// Gets new target for transfer.
        /// </summary>
        /// <param name="agentHostName">Hostname of the agent</param>
        /// <param name="request">Take snapshot request</param>
        /// <param name="cancellationToken">Operation cancellation token.</param>
        /// <param name="shadowCopyService">Shadow copy service.</param>
        /// <param name="driversService">Drivers service</param>
        /// <param name="storageService">Storage service.</param>
        /// <param name="transferSettings">Agent settings to be used during the transfer such as read and write ahead buffers sizes</param>
        /// <param name="connectionFactory">QoreStor connection factory.</param>
        /// <param name="o3eServerCredentialsHolder">Credentials holder for QoreStor server.</param>
        /// <param name="blockChecksumReaderFactory">Factory to build the block checksum reader</param> 
        /// <param name="driverApi">Tev API to use when interacting with kernel level functionality, such as CBT</param>
        /// <returns>Transfer target.</returns>
        public static TransferSessionDirectToTarget StartTransferSession(
            string agentHostName,
            TakeSnapshotRequest request,
            CancellationToken cancellationToken,
            IShadowCopyService shadowCopyService,
            IDriversService driversService,
            IStorageService storageService,
            ITevoLibWrapper driverApi,
            AgentTransferSettings transferSettings,
            IO3EConnectionFactory connectionFactory,
            IO3EServerCredentialsHolder o3eServerCredentialsHolder,
            IBlockChecksumReaderFactory blockChecksumReaderFactory)
        {
            try
            {
                // Metadata is held open only while the snapshot is prepared and the session is
                // built, and is disposed before the session is used.
                using (var metadata = storageService.GetMetadata(false, false, false, false))
                {
                    Dictionary<VolumeName, Exception> volumeSnapshotErrorMap;
                    IShadowCopy shadowCopy;
                    Dictionary<VolumeName, VolumeInfo> volumes = null;
                    Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles;
                    List<VolumeName> skippedVolumes;
                    List<ExcludedWriterStatus> excludedWritersOnTakeSnapshot;

                    PrepareToTakeSnapshot(request,
                        shadowCopyService,
                        driversService,
                        driverApi,
                        metadata,
                        out volumeSnapshotErrorMap,
                        out shadowCopy,
                        out shadowCopyFiles,
                        out skippedVolumes,
                        out excludedWritersOnTakeSnapshot);

                    // If building the session fails after the snapshot was taken, the shadow copy
                    // and every opened volume handle are released here before the exception is
                    // rethrown.
                    try
                    {
                        volumes = FixVolumeListAfterRetrievingShadowVolumeInformation(request, driversService, storageService, metadata,
                            shadowCopy, skippedVolumes, volumeSnapshotErrorMap);

                        return new TransferSessionDirectToTarget(agentHostName, request, cancellationToken, storageService,
                            shadowCopy, volumes,
                            volumeSnapshotErrorMap, transferSettings, shadowCopyFiles, excludedWritersOnTakeSnapshot,
                            connectionFactory, o3eServerCredentialsHolder, blockChecksumReaderFactory);
                    }
                    catch
                    {
                        shadowCopy.Dispose();

                        if (volumes != null)
                        {
                            foreach (var volumeInfo in volumes.Values)
                            {
                                if (volumeInfo.Volume != null)
                                {
                                    volumeInfo.Volume.Dispose();
                                }

                                if (volumeInfo.DriverVolume != null)
                                {
                                    volumeInfo.DriverVolume.Dispose();
                                }
                            }

                            volumes.Clear();
                        }

                        throw;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Failed to take snapshot");
                // Every failure, including those already cleaned up in the inner catch, reaches
                // callers wrapped as TransferFailedException.
                throw new TransferFailedException(ex);
            }
        }

        /// <summary>
        /// Releases unmanaged and—optionally—managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_volumeTransferContext != null)
                {
                    _volumeTransferContext.Dispose();
                    _volumeTransferContext = null;
                }

                if (_connection != null)
                {
                    _connection.Dispose();
                    _connection = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Data transfer task.
        /// </summary>
        /// <param name="context">Transfer context.</param>
        /// <param name="transferParameters">Transfer parameters.</param>
        /// <param name="maxDataBlockSize">Max data block size.</param>
        private void DataTransferTask(
            VolumeTransferContext context,
            O3EVolumeTransferParameters transferParameters,
            uint maxDataBlockSize,
            uint writeTasksCount)
        {
            // The free-buffer pool and the filled-buffer queue both hold at most 16 operations.
            // This bounds memory to 16 * maxDataBlockSize and makes the reader block when the
            // writers fall behind.
            var operationsStore = InitializeOperationStore(maxDataBlockSize);
            var writeOperations = new BlockingCollection<ReadWriteOperation>((int)ReadWriteOperationCollectionCapacity);
            try
            {
                _logger.Debug("Creating snapshot data writer");
                context.Stage = O3EDirectToTargetTransferStage.CreatingSnapshotFile;

                // CreateDataWriter runs on the background task. If ConnectToO3EDevice was not
                // called first, _connection is null and the failure is recorded as the transfer
                // exception.
                context.SnapshotDataWriter = _connection.CreateDataWriter(transferParameters);
                context.SnapshotFileScid = context.SnapshotDataWriter.SnapshotFileScid;

                _logger.Debug("Snapshot data writer has been created");

                context.Stage = O3EDirectToTargetTransferStage.Transferring;

                context.ReadTask = Task.Factory.StartNew(() => ReadTask(context, operationsStore, writeOperations, maxDataBlockSize),
                                                         context.CancellationTokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);

                // Write N tasks
                for (var i = 0; i < writeTasksCount; i++)
                {
                    context.WriteTasks.Add(Task.Factory.StartNew(() => WriteTask(context, writeOperations, operationsStore),
                        context.CancellationTokenSource.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default));
                }

                // Wait for both read and write tasks
                context.WaitCompletion(true);

                // The bitmap is captured before FinalizeWrites, because finalizing disposes the
                // context and clears SnapshotDataWriter.
                _writtenBitmap = context.SnapshotDataWriter.Bitmap;

                FinalizeWrites(context);
            }
            catch (AggregateException ex)
            {
                // Cancellations are dropped so that the reported error is the exception that
                // triggered the cancel, not the cancellations it caused in the other tasks.
                context.Exception = new AggregateException(ex.Flatten().InnerExceptions.Where(x => !(x is OperationCanceledException)));
                _logger.ErrorException(context.Exception, "Data transfer task has failed");

                _connection.CleanupFailedTransfer();
            }
            catch (Exception ex)
            {
                context.Exception = ex;
                _logger.ErrorException(context.Exception, "Data transfer task has failed");

                _connection.CleanupFailedTransfer();
            }
            finally
            {
                // Disposing the context waits for any remaining tasks before the writer and token
                // source are released. This runs on every path, including success, where the
                // context has already been disposed once.
                writeOperations.Dispose();
                operationsStore.Dispose();

                context.Dispose();
            }
        }

        /// <summary>
        /// Initializes reusable buffer collection number of of element = <see cref="ReadWriteOperationCollectionCapacity"/>
        /// </summary>
        /// <param name="maxDataBlockSize">Max data block size.</param>
        private static BlockingCollection<ReadWriteOperation> InitializeOperationStore(uint maxDataBlockSize)
        {
            // Every buffer is allocated once, up front, and is recycled between the reader and the
            // writers for the whole transfer.
            var operationsStore = new BlockingCollection<ReadWriteOperation>((int)ReadWriteOperationCollectionCapacity);
            for (var i = 0; i < ReadWriteOperationCollectionCapacity; i++)
            {
                operationsStore.Add(new ReadWriteOperation
                {
                    Data = new byte[maxDataBlockSize]
                });
            }

            return operationsStore;
        }

        /// <summary>
        /// Data transfer read task.
        /// </summary>
        /// <param name="context">Transfer context.</param>
        /// <param name="maxDataBlockSize">Max data block size.</param>
        private static void ReadTask(
            VolumeTransferContext context,
            BlockingCollection<ReadWriteOperation> operationsStore,
            BlockingCollection<ReadWriteOperation> writeOperations,
            uint maxDataBlockSize)
        {
            _logger.Debug("Started reader task for direct to target transfer");

            try
            {
                // A swap volume is handled entirely by ReadSwapVolume, which also completes the write
                // queue, so the normal read loop is skipped.
                if (EnsureLinuxVolumeAndReadSwap(context, operationsStore, writeOperations, maxDataBlockSize))
                {
                    return;
                }

                // Aligned to new QoreStor block size
                ulong bitmapChunkSize = maxDataBlockSize / Constants.RepositorySectorSize;

                // Enumarate extents (contingious aligned to data length set bits) and read data.
                foreach (var extent in context.Bitmap.EnumerateExtents(bitmapChunkSize))
                {
                    context.CancellationTokenSource.Token.ThrowIfCancellationRequested();
                    // This blocks until a writer returns a buffer, which is what throttles reading
                    // to the pace of writing.
                    ReadWriteOperation operation = operationsStore.Take(context.CancellationTokenSource.Token);
                    using (var buffer = new AdHocBuffer<byte>(operation.Data))
                    {
                        // Convert the bit index to offset
                        ReadDataBlock(context.VolumeInfo,
                                      buffer, extent.Index * 8192ul,
                                      (uint)(extent.Length * 8192ul));
                    }
                    operation.Offset = extent.Index * 8192ul;
                    operation.Length = (uint)(extent.Length * 8192ul);
                    operation.Initialized = true;
                    writeOperations.Add(operation, context.CancellationTokenSource.Token);
                }

                _logger.Debug("Finished reading data from volume");
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Reader task has failed");
                // Cancelling the shared source stops the writers too, so a read failure aborts the
                // whole transfer instead of leaving the writers waiting.
                context.CancellationTokenSource.Cancel();

                throw;
            }
            finally
            {
                // Signal that no more data to be read
                writeOperations.CompleteAdding();
            }
        }

        /// <summary>
        /// Reads data block from volume.
        /// </summary>
        /// <param name="volumeInfo">Volume information.</param>
        /// <param name="buffer">Buffer where to store data.</param>
        /// <param name="offset">Offset in the volume.</param>
        /// <param name="length">Data to read.</param>
        private static void ReadDataBlock(VolumeInfo volumeInfo, IBuffer<byte> buffer, ulong offset, uint length)
        {
            ulong rawSize = volumeInfo.Volume.Reader.GetFileSize();

            ulong bytesPastEndOfVolume = 0;
            // An offset exactly at the end is still accepted. In that case the whole length lies
            // past the end and is zero-filled.
            if (offset > rawSize)
            {
                throw new ArgumentException(string.Format(
                    CultureInfo.InvariantCulture,
                    "The requested offset (0x{0:x}) is greater then volume raw capacity (0x{1:x})", offset, rawSize));
            }

            // A read that crosses the end is clamped. For example, with rawSize 10000, offset 8192
            // and length 8192, 6384 bytes lie past the end: 1808 bytes are read and 6384 are
            // zeroed.
            if (offset + length > rawSize)
            {
                bytesPastEndOfVolume = offset + length - rawSize;
            }

            ulong dataToRead = length - bytesPastEndOfVolume;

            // Read data from the file
            var readResult = volumeInfo.Volume.StartRead(buffer, 0, offset, dataToRead, null);
            readResult.Wait();

            // If the file has grown between taking of changes and reading of the volume, assign 0x00 to extra bytes read
            if (bytesPastEndOfVolume > 0)
            {
                buffer.ZeroMemory((uint) dataToRead, (uint) bytesPastEndOfVolume);
            }
        }

        /// <summary>
        /// Data transfer write task.
        /// </summary>
        /// <param name="context">Transfer context.</param>
        /// <param name="writeOperations">Queue with write operations</param>
        private static void WriteTask(
            VolumeTransferContext context,
            BlockingCollection<ReadWriteOperation> writeOperations,
            BlockingCollection<ReadWriteOperation> operationsStore)
        {
            _logger.Debug("Started writer task for direct to target transfer");

            try
            {
                // GetConsumingEnumerable lets several writers share the queue, with each operation
                // taken by exactly one of them. The loop ends once the reader completes adding and
                // the queue is empty.
                foreach (ReadWriteOperation operation in writeOperations.GetConsumingEnumerable(context.CancellationTokenSource.Token))
                {
                    context.CancellationTokenSource.Token.ThrowIfCancellationRequested();
                    using (var buffer = new AdHocBuffer<byte>(operation.Data))
                    {
                        context.SnapshotDataWriter.Write(buffer, operation.Offset, operation.Length);
                        // The progress counter is shared by all writer tasks, so it is updated
                        // atomically.
                        Interlocked.Add(ref context.BytesTransferred, operation.Length);
                    }
                    operation.Initialized = false;
                    // The buffer goes back to the pool only after its write returns, so the reader
                    // never overwrites data that is still being sent.
                    operationsStore.Add(operation, context.CancellationTokenSource.Token);
                }

                _logger.Debug("Finished sending data to QoreStor repository");
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Writer task has failed");
                context.CancellationTokenSource.Cancel();

                throw;
            }
            finally
            {
                // Signal that no more data to be read
                writeOperations.CompleteAdding();
            }
        }

        /// <summary>
        /// Finalizes transfer.
        /// </summary>
        /// <param name="context">Transfer context.</param>
        private static void FinalizeWrites(VolumeTransferContext context)
        {
            // Finalize the writes.
            context.SnapshotDataWriter.Flush();
            // The writer is disposed only after Flush succeeds. Progress is then forced to the
            // total, because a short swap header or a clamped read may have counted fewer bytes.
            context.Dispose();

            _logger.Debug("Finished writing bitmap and flushed all writes");
            context.BytesTransferred = context.TotalBytesToTransfer;
            context.Stage = O3EDirectToTargetTransferStage.Finished;
        }

        /// <summary>
        /// Resolves QoreStor server address for connection based on connection parameters specified.
        /// </summary>
        /// <param name="connectionInfo">QoreStor connection parameters.</param>
        /// <returns>Resolved server address.</returns>
        private static string ResolveO3EServerAddress(O3EConnectionParameters connectionInfo)
        {
            string serverAddress = connectionInfo.Credentials.Host;
            if (connectionInfo.IsLocalRepository)
            {
                // For a local repository, the address of the calling client is used instead of the
                // configured host.
                IPAddress remoteHostIpAddress = ServiceHostContext.Current.Request.RemoteEndPoint.Address;
                if (remoteHostIpAddress.AddressFamily == AddressFamily.InterNetworkV6)
                {
                    // The IPv6 address of the caller can not be used by QoreStor SDK -- it does not handle IPv6 format correctly
                    serverAddress = IPAddress.IsLoopback(remoteHostIpAddress)
                                        ? IPAddress.Loopback.ToString()
                                        : connectionInfo.Credentials.Host;
                }
                else
                {
                    serverAddress = remoteHostIpAddress.ToString();
                }
            }

            return serverAddress;
        }

        /// <summary>
        /// Ensures Linux Volume and checks that its data can be read.
        /// In case of Swap volume, sends a generated swap header instead of the volume data.
        /// </summary>
        /// <returns>True if volume volume was read as a Swap volume</returns>
        private static bool EnsureLinuxVolumeAndReadSwap(
            VolumeTransferContext context,
            BlockingCollection<ReadWriteOperation> operationsStore,
            BlockingCollection<ReadWriteOperation> writeOperations,
            uint maxDataBlockSize)
        {
            VolumeLinux linuxVolume = context.VolumeInfo.Volume as VolumeLinux;
            if (linuxVolume == null)
            {
                // This transfer path supports only Linux volumes. Any other volume type fails
                // before reading starts.
                throw new TransferFailedException(
                    SafeFormatter.Format(TransferLocalization.Culture, "Failed to get linux volume object for volume '{0}'",
                    context.VolumeInfo.VolumeName));
            }

            if (linuxVolume.IsSwap)
            {
                // Neither filesystem nor bitmap is available for a swap device...
                ReadSwapVolume(context, operationsStore, writeOperations, maxDataBlockSize, linuxVolume);
                return true;
            }

            // The check happens after the swap test, so swap volumes are never rejected by it.
            if (linuxVolume.IsClosedForReading())
            {
                throw new TransferFailedException(
                        SafeFormatter.Format(TransferLocalization.Culture, TransferLocalization.VolumeDatastoreDepleted,
                        context.VolumeInfo.VolumeName));
            }

            return false;
        }

        /// <summary>
        /// Since a Swap has no filesystem used, only a single generated header block is sent once -- it contains the "UUID" and "page count".
        /// </summary>
        private static void ReadSwapVolume(
            VolumeTransferContext context,
            BlockingCollection<ReadWriteOperation> operationsStore,
            BlockingCollection<ReadWriteOperation> writeOperations,
            uint maxDataBlockSize,
            VolumeLinux swapVolume)
        {
            try
            {
                ReadWriteOperation operation = operationsStore.Take(context.CancellationTokenSource.Token);

                LinuxSwapHeader swapHeader = new LinuxSwapHeader();
                swapHeader.GenerateHeader(swapVolume.RawCapacity, swapVolume.Uuid, useNewMagic: true);

                // Write the SWAP header, noting that it has the same fixed size for both 32-bit as x64 architectures 
                uint swapHeaderSize = (uint)Marshal.SizeOf(swapHeader);
                // The header is written into a single pooled buffer, so it must fit in one block.
                if (swapHeaderSize > maxDataBlockSize)
                {
                    throw new InvalidOperationException(
                        SafeFormatter.Format(TransferLocalization.Culture, "Can't fit swap header of {0} bytes to the max data block size of {1} bytes.", swapHeaderSize, maxDataBlockSize));
                }
                using (var buffer = new AdHocBuffer<byte>(operation.Data))
                {
                    buffer.WriteStructure(ref swapHeader);
                }
                // The header always goes to offset 0, and only its own size is sent, not a full
                // block.
                operation.Offset = 0;
                operation.Length = swapHeaderSize;
                operation.Initialized = true;

                writeOperations.Add(operation, context.CancellationTokenSource.Token);

                _logger.Debug("Finished reading data from swap volume");
            }
            catch (Exception ex)
            {
                _logger.ErrorException(ex, "Reader task has failed for swap volume");
                context.CancellationTokenSource.Cancel();

                throw;
            }
            finally
            {
                // Signal that no more data to be read
                writeOperations.CompleteAdding();
            }
        }

        /// <summary>
        /// Volume transfer context class.
        /// </summary>
        private sealed class VolumeTransferContext: IDisposable
        {

            /// <summary>
            /// Volume transfer context
            /// </summary>
            public VolumeTransferContext()
            {
                WriteTasks = new List<Task>();
                Stage = O3EDirectToTargetTransferStage.None;
            }

            /// <summary>
            /// Gets or sets data transferred.
            /// </summary>
            public long BytesTransferred;

            /// <summary>
            /// Gets or sets total bytes to transfer
            /// </summary>
            public long TotalBytesToTransfer;

            /// <summary>
            /// Gets or sets volume information.
            /// </summary>
            public VolumeInfo VolumeInfo { get; set; }

            /// <summary>
            /// Gets or sets bitmap of blocks to transfer.
            /// </summary>
            public IBitmap Bitmap { get; set; }

            /// <summary>
            /// Gets or sets snapshot data writer.
            /// </summary>
            public IO3EAgentSnapshotDataWriter SnapshotDataWriter { get; set; }

            /// <summary>
            /// Gets or sets transfer exception.
            /// </summary>
            public Exception Exception { get; set; }

            /// <summary>
            /// Gets or sets cancellation token for operations.
            /// </summary>
            public CancellationTokenSource CancellationTokenSource { get; set; }

            // Lock object for Dispose method 
            private readonly object _disposeLock = new object();

            /// <summary>
            /// Read task.
            /// </summary>
            public Task ReadTask { private get; set; }

            /// <summary>
            /// Write task.
            /// </summary>
            public IList<Task> WriteTasks { get; private set; }

            /// <summary>
            /// Gets or sets transfer stage.
            /// </summary>
            public O3EDirectToTargetTransferStage Stage { get; set; }

            public ulong SnapshotFileScid { get; set; }

            /// <summary>
            /// Waits for all tasks to be completed. Rethrow true would throw exception from any of the task.
            /// </summary>
            /// <param name="rethrow">True to rethrow exceptions.</param>
            public void WaitCompletion(bool rethrow)
            {
                try
                {
                    var allTasks = WriteTasks.ToList();
                    // The read task is added last. If it was never assigned, the list holds null
                    // and WaitAll throws.
                    allTasks.Add(ReadTask);
                    Task.WaitAll(allTasks.ToArray());
                }
                catch (Exception ex)
                {
                    _logger.DebugException(ex, "Waiting worker tasks to complete threw an exception");

                    if (rethrow)
                    {
                        throw;
                    }
                }
            }

            /// <summary>
            /// Releases all resources used by the VolumeTransferContext instance.
            /// </summary>
            public void Dispose()
            {
                lock (_disposeLock)
                {
                    // Dispose can be reached from several paths. The lock together with nulling
                    // each field keeps the writer and the token source from being disposed twice,
                    // and waiting first keeps tasks from using them after release.
                    WaitCompletion(false);
                    if (this.SnapshotDataWriter != null)
                    {
                        _logger.Debug("Disposing QoreStor snapshot data writer");
                        SnapshotDataWriter.Dispose();
                        this.SnapshotDataWriter = null;
                        _logger.Debug("QoreStor snapshot data writer has been disposed");
                    }

                    if (this.CancellationTokenSource != null)
                    {
                        CancellationTokenSource.Dispose();
                        this.CancellationTokenSource = null;
                    }
                }
            }
        }
    }
}
