/*
 * Runs the self-backup transfer of one volume at a time. StartDataTransfer replaces the current
 * per-volume context and starts a background task. That task creates the snapshot data writer,
 * then starts one reader task and several writer tasks that pass a fixed pool of preallocated
 * buffers through two bounded queues. After they finish, it saves the agent metadata, flushes and
 * marks the volume finished. Progress queries and Cancel come from other threads and read the same
 * context that the background task updates. StartTransferSession is the static entry point: it
 * prepares the shadow copy and the volume list before building the session, and on failure it
 * releases what it opened.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Agent.Contracts.Transfer.SelfBackup;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.Storage.Win32Api.NativeTypes;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Implementation.Storage;
using Replay.Common.Implementation.Utilities;
using Replay.Common.Implementation.Utilities.TimeManagement;
using Replay.Localization.Base.Contracts;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer.SelfBackup
{
    /// <summary>
    /// Manages volume data transfer to the self-backup snapshot data writer
    /// </summary>
    public class TransferSessionSelfBackup : TransferSessionBase, ITransferSessionSelfBackup
    {
        /// <summary>
        /// Size of both the buffer pool and the queue of filled buffers. The pool is created full,
        /// so at most 16 blocks are in flight at once, and memory stays near 16 × maxDataBlockSize.
        /// </summary>
        private const uint ReadWriteOperationCollectionCapacity = 16;
        private readonly IAgentMetadataService _agentMetadataService;

        /// <summary>
        /// The only live per-volume context. Each StartDataTransfer replaces it, and Delete and
        /// Dispose release it. Other threads read it for progress and cancellation while the
        /// background task changes its stage and counters.
        /// </summary>
        private VolumeTransferContext _volumeTransferContext;

        /// <summary>
        /// Initializes a new instance of the <see cref="TransferSessionSelfBackup" /> class.
        /// </summary>
        protected TransferSessionSelfBackup(string agentHostName, TakeSnapshotRequest request,
            CancellationToken cancellationToken, IStorageService storageService,
            IShadowCopy shadowCopy,
            Dictionary<VolumeName, VolumeInfo> volumes,
            Dictionary<VolumeName, Exception> errorVolumes, AgentTransferSettings transferSettings, 
            Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            IList<ExcludedWriterStatus> excludedWritersStatuses,
            IBlockChecksumReaderFactory blockChecksumReaderFactory,
            IAgentMetadataService agentMetadataService)
            : base(agentHostName, request, cancellationToken, storageService, shadowCopy, volumes, errorVolumes, transferSettings, shadowCopyFiles, excludedWritersStatuses, blockChecksumReaderFactory)
        {
            _agentMetadataService = agentMetadataService;
        }

        /// <summary>
        /// Returns once the background task is queued. Failures inside the transfer are not thrown
        /// here; they are stored in the context and reported by GetDataTransferProgress.
        /// </summary>
        public virtual void StartDataTransfer(VolumeName volume, VolumeTransferParametersSelfBackup transferInfo)
        {
            VolumeInfo volumeInfo;
            // An unknown volume is rejected before any existing context is touched.
            if (!Volumes.TryGetValue(volume, out volumeInfo))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture,
                    "Volume '{0}' has not been found", volume));
            }

            // Disposing the old context waits for its reader and writer tasks before releasing its
            // writer. A previous transfer that is still running is only logged, not cancelled, so
            // this call can block until that transfer ends.
            if (_volumeTransferContext != null)
            {
                if (_volumeTransferContext.Stage != TransferStageSelfBackup.None
                    && _volumeTransferContext.Stage != TransferStageSelfBackup.Finished)
                {
                    _logger.Warn("Previous volume '{0}' transfer was not finished but new transfer for volume '{1}' has been started.", _volumeTransferContext.VolumeInfo.VolumeName, volume.DisplayName);
                }
                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }

            var bitmap = transferInfo.GetBitmap();

            _volumeTransferContext = new VolumeTransferContext
            {
                VolumeInfo = volumeInfo,
                Bitmap = bitmap,
                BytesTransferred = 0,
                TotalBytesToTransfer = (long)bitmap.CountSetBits() * Constants.RepositorySectorSize,
                CancellationTokenSource =
                    CancellationTokenSource.CreateLinkedTokenSource(CancellationToken),
                Stage = TransferStageSelfBackup.None
            };
            // LongRunning gives the task its own thread, because DataTransferTask blocks while it
            // waits for its worker tasks.
            Task.Factory.StartNew(() =>
            {
                DataTransferTask(_volumeTransferContext, transferInfo, transferInfo.WriteBufferSize,
                    transferInfo.ParallelWrites);
            }, CancellationToken, TaskCreationOptions.LongRunning, TaskScheduler.Default)
                .IgnoreExceptions();
        }

        public TransferProgressInfoSelfBackup GetDataTransferProgress()
        {
            var progress = new TransferProgressInfoSelfBackup();

            if (_volumeTransferContext == null)
            {
                progress.Error = new WCFClientBase.ServerError(new InvalidOperationException("Transfer has not been started"));
            }
            else
            {
                // Writer tasks add to these 64-bit counters at the same time, so they are read
                // atomically.
                progress.Transferred = (ulong)Interlocked.Read(ref _volumeTransferContext.BytesTransferred);
                progress.TotalBytesToTransfer = (ulong)Interlocked.Read(ref _volumeTransferContext.TotalBytesToTransfer);
                progress.TransferStage = _volumeTransferContext.Stage;
                // On failure the stage keeps its last value and is not set to Finished. Callers
                // must check Error to tell a failed transfer from a running one.
                if (_volumeTransferContext.Exception != null)
                {
                    var errorMessage = "Failed to send data to repository";
                    progress.Error =
                        new WCFClientBase.ServerError(
                            new TransferFailedException(errorMessage, _volumeTransferContext.Exception));
                }
            }
            return progress;
        }

        /// <summary>
        /// Cancellation is cooperative: it only signals the context's token, and the reader and
        /// writer tasks stop at their next check or blocking queue call.
        /// </summary>
        public void Cancel(VolumeName volumeName)
        {
            if (_volumeTransferContext == null)
            {
                _logger.Warn("Transfer context is null so cannot cancel transferring from volume '{0}'",
                    volumeName);
                return;
            }
            if (_volumeTransferContext.VolumeInfo.VolumeName != volumeName)
            {
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture,
                        "Requested cancellation for volume '{0}' however currently transferred volume is '{1}'",
                        volumeName, _volumeTransferContext.VolumeInfo.VolumeName), nameof(volumeName));
            }

            // The context's Dispose sets this source to null, so after a transfer has ended this
            // call has no effect.
            if (_volumeTransferContext.CancellationTokenSource != null)
            {
                _volumeTransferContext.CancellationTokenSource.Cancel();
            }
        }

        public override void Cancel()
        {
            if (_volumeTransferContext != null)
            {
                // Only the volume currently in the context can be cancelled; earlier contexts have
                // already been disposed.
                Cancel(_volumeTransferContext.VolumeInfo.VolumeName);
            }
        }

        public override void Delete(bool backupSucceeded)
        {
            // The base session is deleted first, then the current volume context is disposed,
            // which waits for its worker tasks.
            base.Delete(backupSucceeded);

            if (_volumeTransferContext != null)
            {
                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }
        }

        /// <summary>
        /// Prepares all volumes for transfer, obtains all information required to perform transfer
        /// </summary>
        /// <param name="request">Metadata of new snapshot to create</param>
        /// <param name="driverApi">TevoDriver (for tracking), shadow copy service (for application-consistent),
        /// storage service (for getting storage uuid and repository metadata).</param>
        /// <param name="transferSettings">Advanced settings for transfer</param>
        /// <param name="blockChecksumReaderFactory">Service for creating block checksum reader</param>
        /// <param name="agentMetadataService">Agent metadata service</param>
        public static TransferSessionSelfBackup StartTransferSession(string agentHostName, TakeSnapshotRequest request, CancellationToken cancellationToken, IShadowCopyService shadowCopyService, IDriversService driversService,
            IStorageService storageService, ITevoLibWrapper driverApi, AgentTransferSettings transferSettings, IBlockChecksumReaderFactory blockChecksumReaderFactory, IAgentMetadataService agentMetadataService)
        {
            try
            {
                // The storage metadata is needed only while the session is prepared and is
                // disposed before the session is returned.
                using (var storageMetadata = storageService.GetMetadata(false, false, false, false))
                {
                    Dictionary<VolumeName, Exception> errorVolumes;
                    IShadowCopy shadowCopy;
                    Dictionary<VolumeName, VolumeInfo> volumes = null;
                    Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles;
                    List<VolumeName> skippedVolumes;
                    List<ExcludedWriterStatus> excludedWritersStatuses;
                    PrepareToTakeSnapshot(request, shadowCopyService, driversService, driverApi, storageMetadata, out errorVolumes, out shadowCopy, out shadowCopyFiles, out skippedVolumes, out excludedWritersStatuses);

                    // From here on, the shadow copy and the volume handles exist, but no session
                    // owns them yet, so the catch block below must release them.
                    try
                    {
                        volumes = FixVolumeListAfterRetrievingShadowVolumeInformation(request, driversService, storageService,
                            storageMetadata, shadowCopy, skippedVolumes, errorVolumes);

                        return new TransferSessionSelfBackup(agentHostName, request, cancellationToken, storageService, shadowCopy, volumes,
                            errorVolumes, transferSettings, shadowCopyFiles, excludedWritersStatuses, blockChecksumReaderFactory, agentMetadataService);
                    }
                    catch
                    {
                        // Releases the shadow copy and every opened volume and driver-volume
                        // handle, then clears the list so no disposed handle stays in it.
                        shadowCopy.Dispose();
                        if (volumes != null)
                        {
                            foreach (var volume in volumes.Values)
                            {
                                if (volume.Volume != null)
                                {
                                    volume.Volume.Dispose();
                                }
                                if (volume.DriverVolume != null)
                                {
                                    volume.DriverVolume.Dispose();
                                }
                            }
                            volumes.Clear();
                        }
                        throw;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Failed to take snapshot");
                throw new TransferFailedException(e);
            }
        }


        protected override void Dispose(bool disposing)
        {
            // The volume context is released before the base class, so worker tasks have stopped
            // before base resources go away.
            if (disposing)
            {
                if (_volumeTransferContext != null)
                {
                    _volumeTransferContext.Dispose();
                    _volumeTransferContext = null;
                }
            }
            base.Dispose(disposing);
        }

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();



        /// <summary>
        /// Pipeline: one reader fills pooled buffers and queues them; writeTasksCount writers drain
        /// the queue and return buffers to the pool. Metadata is saved only after all writes are
        /// done, and before they are flushed and the volume is reported finished, so a failed save
        /// fails the volume and cleans up its snapshot files.
        /// </summary>
        private void DataTransferTask(VolumeTransferContext context,
            VolumeTransferParametersSelfBackup transferParameters, uint maxDataBlockSize, uint writeTasksCount)
        {
            // The pool starts full with 16 buffers, and the queue of filled buffers starts empty
            // with the same capacity. Each buffer is moved between the two and never copied.
            var operationsStore = InitializeOperationStore(maxDataBlockSize);
            var writeOperations = new BlockingCollection<ReadWriteOperation>((int)ReadWriteOperationCollectionCapacity);

            try
            {
                _logger.Debug("Creating snapshot data writer");
                // Stages advance from None to CreatingSnapshotFile to Transferring to Finished,
                // and GetDataTransferProgress reports them.
                context.Stage = TransferStageSelfBackup.CreatingSnapshotFile;
                context.SnapshotDataWriter = CreateDataWriter(transferParameters);
                _logger.Debug("Snapshot data writer has been created");

                context.Stage = TransferStageSelfBackup.Transferring;
                // Every task uses the volume token. If that token is already cancelled, StartNew
                // returns a cancelled task, and WaitAll then raises an AggregateException that the
                // catch below filters.
                context.ReadTask = Task.Factory.StartNew(
                    () => ReadTask(context, operationsStore, writeOperations, maxDataBlockSize),
                    context.CancellationTokenSource.Token,
                    TaskCreationOptions.LongRunning,
                    TaskScheduler.Default);

                // All writers drain the same queue, so writeTasksCount sets how many snapshot
                // writes can run at the same time.
                for (var i = 0; i < writeTasksCount; ++i)
                {
                    context.WriteTasks.Add(Task.Factory.StartNew(
                        () => WriteTask(context, writeOperations, operationsStore),
                        context.CancellationTokenSource.Token,
                        TaskCreationOptions.LongRunning,
                        TaskScheduler.Default));
                }

                // With rethrow set, any reader or writer failure skips the metadata save and the
                // finalize step and lands in a catch block.
                context.WaitCompletion(rethrow: true);

                SaveAgentMetadata(transferParameters);
                FinalizeWrites(context);
            }
            catch (AggregateException e)
            {
                // When one task fails it cancels the shared token, and the other tasks then throw
                // cancellation exceptions. Only the remaining exceptions are kept, so an
                // IOException from a writer plus a cancellation from the reader leaves just the
                // IOException. If every exception is a cancellation, the result is an empty but
                // non-null AggregateException, which progress still reports as an error.
                context.Exception = new AggregateException(e.Flatten().InnerExceptions.Where(x => !(x is OperationCanceledException)));
                _logger.ErrorException(context.Exception, "Data transfer task has failed");
                if (context.SnapshotDataWriter != null)
                {
                    context.SnapshotDataWriter.CleanupFailedTransfer();
                }
            }
            catch (Exception e)
            {
                context.Exception = e;
                _logger.ErrorException(e, "Data transfer task has failed");
                if (context.SnapshotDataWriter != null)
                {
                    context.SnapshotDataWriter.CleanupFailedTransfer();
                }
            }
            finally
            {
                // Runs on success and on failure. The context's Dispose checks for null fields, so
                // calling it again after FinalizeWrites has already disposed it does nothing more.
                writeOperations.Dispose();
                operationsStore.Dispose();
                context.Dispose();
            }
        }

        /// <summary>
        /// Serializes the current agent metadata with DataContractSerializer, built for the
        /// object's runtime type. The file goes to a path derived from the snapshot directory, the
        /// volume label and the driver epoch number. File.Create replaces any existing file at that
        /// path.
        /// </summary>
        private void SaveAgentMetadata(VolumeTransferParametersSelfBackup parameters)
        {
            var metadataCredentials = new MetadataCredentials();

            var agentMetadata = _agentMetadataService.GetCurrent(metadataCredentials);
            var serializer = new DataContractSerializer(agentMetadata.GetType());

            var filePath = SelfBackupPathHelper.BuildAgentMetadataFilePath(parameters.SnapshotDirectoryPath,
                parameters.VolumeMetadata.Label,
                parameters.VolumeDriverMetadata.EpochNumber, replaceBadChars: true);

            // Ensure directory exists
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));

            using (var fs = File.Create(filePath))
            {
                serializer.WriteObject(fs, agentMetadata);
            }
        }

        private static IAgentSnapshotDataWriterSelfBackup CreateDataWriter(VolumeTransferParametersSelfBackup transferParameters)
        {
            return new AgentSnapshotDataWriterSelfBackup(transferParameters);
        }

        private static BlockingCollection<ReadWriteOperation> InitializeOperationStore(uint maxDataBlockSize)
        {
            var operationCollection = new BlockingCollection<ReadWriteOperation>((int)ReadWriteOperationCollectionCapacity);
            // The collection's capacity equals the loop count, so none of these Add calls block.
            for (var i = 0; i < ReadWriteOperationCollectionCapacity; ++i)
            {
                operationCollection.Add(new ReadWriteOperation
                {
                    Data = new byte[maxDataBlockSize]
                });
            }

            return operationCollection;
        }

        /// <summary>
        /// A swap volume is handled entirely by EnsureLinuxVolumeAndReadSwap. For any other volume,
        /// each bitmap extent is read into a pooled buffer and queued for the writers. The argument
        /// to EnumerateExtents limits each extent's sector count so that it fits in one pooled
        /// buffer.
        /// </summary>
        private static void ReadTask(VolumeTransferContext context, BlockingCollection<ReadWriteOperation> operationsStore, BlockingCollection<ReadWriteOperation> writeOperations, uint maxDataBlockSize)
        {
            _logger.Debug("Started reader task for direct to target transfer");

            try
            {
                if (EnsureLinuxVolumeAndReadSwap(context, operationsStore, writeOperations, maxDataBlockSize))
                {
                    return;
                }

                foreach (var extent in context.Bitmap.EnumerateExtents(maxDataBlockSize/Constants.RepositorySectorSize))
                {
                    context.CancellationTokenSource.Token.ThrowIfCancellationRequested();

                    // Blocks until a writer returns a buffer, which holds the reader at most 16
                    // blocks ahead of the writers.
                    var operation = operationsStore.Take(context.CancellationTokenSource.Token);

                    using (var destBuffer = new AdHocBuffer<byte>(operation.Data))
                    {
                        // Data always goes to the start of the buffer. The volume byte offset is
                        // the extent's sector index × sector size.
                        ReadDataBlock(context.VolumeInfo, destBuffer, extent.Index*Constants.RepositorySectorSize, (uint)(extent.Length*Constants.RepositorySectorSize));
                    }

                    operation.Offset = extent.Index*Constants.RepositorySectorSize;
                    operation.Length = (uint)(extent.Length*Constants.RepositorySectorSize);
                    operation.Initialized = true;
                    // Passing the token lets a reader blocked on a full queue wake up when the
                    // transfer is cancelled.
                    writeOperations.Add(operation, context.CancellationTokenSource.Token);
                }
                _logger.Debug("Finished reading data from volume");
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Reader task has failed");
                // Cancelling stops the writers, so they do not wait for blocks that will never
                // come.
                context.CancellationTokenSource.Cancel();
                throw;
            }
            finally
            {
                // Completing the queue on every path ends the writers' consuming loops once the
                // queued blocks are drained.
                writeOperations.CompleteAdding();
            }
        }

        /// <summary>
        /// Reads past the end of the volume are filled with zeros. With a volume size of 1000,
        /// offset 900 and length 200, zeroLength is 100, so 100 bytes are read and buffer bytes
        /// 100–199 are zeroed. An offset equal to the volume size reads nothing and zeroes the
        /// whole length.
        /// </summary>
        private static void ReadDataBlock(VolumeInfo volumeInfo, IBuffer<byte> buffer, ulong offset, uint length)
        {
            var volumeSize = volumeInfo.Volume.Reader.GetFileSize();
            ulong zeroLength = 0;

            if (offset > volumeSize)
                throw new ArgumentException(
                    string.Format(CultureInfo.InvariantCulture, "The requested offset (0x{0:x}) is greater then volume raw capacity (0x{1:x})",
                        offset, volumeSize));

            if ((offset + length) > volumeSize)
                zeroLength = (offset + length) - volumeSize;

            var validLength = (ulong)length - zeroLength;
            // Blocks synchronously, so a failed read surfaces as an AggregateException from Wait.
            volumeInfo.Volume.StartRead(buffer, 0, offset, validLength, null).Wait();

            if (zeroLength > 0)
                buffer.ZeroMemory((uint)validLength, (uint)zeroLength);
        }

        private static void WriteTask(VolumeTransferContext context, BlockingCollection<ReadWriteOperation> writeOperations, BlockingCollection<ReadWriteOperation> operationsStore)
        {
            _logger.Debug("Started writer task for self-backup transfer");
            try
            {
                // The consuming loop ends when the queue is completed and empty. It throws
                // OperationCanceledException when the token fires.
                foreach (var operation in writeOperations.GetConsumingEnumerable(context.CancellationTokenSource.Token))
                {
                    context.CancellationTokenSource.Token.ThrowIfCancellationRequested();

                    using (var buffer = new AdHocBuffer<byte>(operation.Data))
                    {
                        // Each operation passes its own volume offset and length to the writer,
                        // together with the data.
                        context.SnapshotDataWriter.Write(buffer, operation.Offset, operation.Length);
                        // Updated after each block, so progress moves forward one block at a time.
                        Interlocked.Add(ref context.BytesTransferred, operation.Length);
                    }

                    operation.Initialized = false;
                    // The buffer goes back to the pool only after its write has finished, so the
                    // reader never overwrites data that is still being written.
                    operationsStore.Add(operation, context.CancellationTokenSource.Token);
                }

                _logger.Debug("Finished sending data to repository");
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Writer task has failed");
                context.CancellationTokenSource.Cancel();
                throw;
            }
            finally
            {
                writeOperations.CompleteAdding();
            }
        }

        /// <summary>
        /// The writer is flushed before the context is disposed, and the context is disposed before
        /// the volume is marked finished. BytesTransferred is set to the total, so progress reads
        /// complete even when fewer bytes were written. For example, a swap volume writes only the
        /// header, while its total comes from the bitmap.
        /// </summary>
        private static void FinalizeWrites(VolumeTransferContext context)
        {
            context.SnapshotDataWriter.Flush();
            context.Dispose();

            _logger.Debug("Finished writing bitmap and flushed all writes");
            context.BytesTransferred = context.TotalBytesToTransfer;
            context.Stage = TransferStageSelfBackup.Finished;
        }

        /// <summary>
        /// State shared by the session thread, DataTransferTask, the reader and the writers. The
        /// counters are public fields so they can be passed by ref to Interlocked.
        /// </summary>
        private sealed class VolumeTransferContext : IDisposable
        {
            /// <summary>
            /// Dispose can be called from FinalizeWrites, from DataTransferTask's finally block and
            /// from the session's own methods, and this lock serializes those calls.
            /// </summary>
            private readonly object _disposeLock = new object();
            public long BytesTransferred;
            public long TotalBytesToTransfer;

            public VolumeTransferContext()
            {
                WriteTasks = new List<Task>();
                Stage = TransferStageSelfBackup.None;
            }

            public VolumeInfo VolumeInfo { get; set; }

            public IBitmap Bitmap { get; set; }

            public IAgentSnapshotDataWriterSelfBackup SnapshotDataWriter { get; set; }

            public Exception Exception { get; set; }

            public CancellationTokenSource CancellationTokenSource { get; set; }

            public Task ReadTask { private get; set; }

            public IList<Task> WriteTasks { get; private set; }

            public TransferStageSelfBackup Stage { get; set; }

            /// <summary>
            /// Waits for both the writers and the reader. Dispose passes rethrow false because it
            /// only needs the tasks to have stopped, not their errors.
            /// </summary>
            public void WaitCompletion(bool rethrow)
            {
                try
                {
                    // waiting for completion of all tasks to make sure that no one is reading/using device any more
                    var tasks = WriteTasks.ToList();
                    // Joined with the writers so that one WaitAll covers every task using the
                    // device.
                    tasks.Add(ReadTask);
                    Task.WaitAll(tasks.ToArray());
                }
                catch (Exception e)
                {
                    _logger.DebugException(e, "Waiting worker tasks to complete threw an exception");
                    if (rethrow)
                    {                        
                        throw;
                    }
                }
            }

            public void Dispose()
            {
                lock (_disposeLock)
                {

                    // Waiting first means no task is still using the writer or the token source
                    // when they are disposed below.
                    WaitCompletion(false);

                    if (SnapshotDataWriter != null)
                    {
                        _logger.Debug("Disposing snapshot data writer");
                        SnapshotDataWriter.Dispose();
                        SnapshotDataWriter = null;
                        _logger.Debug("Snapshot data writer has been disposed");
                    }
                    if (CancellationTokenSource != null)
                    {
                        CancellationTokenSource.Dispose();
                        CancellationTokenSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when the volume is swap and has been fully handled by writing a header.
        /// Throws when the volume is not a VolumeLinux or is closed for reading. Returns false when
        /// the bitmap should be read normally.
        /// </summary>
        private static bool EnsureLinuxVolumeAndReadSwap(TransferSessionSelfBackup.VolumeTransferContext context, BlockingCollection<ReadWriteOperation> operationsStore, BlockingCollection<ReadWriteOperation> writeOperations, uint maxDataBlockSize)
        {
            var volumeLinux = context.VolumeInfo.Volume as VolumeLinux;
            if (volumeLinux == null)
            {
                throw new TransferFailedException(SafeFormatter.Format(TransferLocalization.Culture,"Failed to get linux volume object for volume '{0}'", context.VolumeInfo.VolumeName));
            }
            if (volumeLinux.IsSwap)
            {
                ReadSwapVolume(context, operationsStore, writeOperations, maxDataBlockSize, volumeLinux);
                return true;
            }
            if (volumeLinux.IsClosedForReading())
            {
                throw new TransferFailedException(SafeFormatter.Format(TransferLocalization.Culture, TransferLocalization.VolumeDatastoreDepleted, context.VolumeInfo.VolumeName));
            }

            return false;
        }

        /// <summary>
        /// Writes only a generated swap header at offset 0, built from the volume's raw capacity
        /// and UUID, instead of reading the swap contents. The header's marshalled size must fit in
        /// one pooled buffer.
        /// </summary>
        private static void ReadSwapVolume(TransferSessionSelfBackup.VolumeTransferContext context, BlockingCollection<ReadWriteOperation> operationsStore, BlockingCollection<ReadWriteOperation> writeOperations, uint maxDataBlockSize, VolumeLinux swapVolume)
        {
            try
            {
                var operation = operationsStore.Take(context.CancellationTokenSource.Token);
                var header = new LinuxSwapHeader();
                header.GenerateHeader(swapVolume.RawCapacity, swapVolume.Uuid, true);
                // Marshal.SizeOf gives the unmanaged layout size, which is the number of bytes
                // WriteStructure puts into the buffer.
                var headerSize = (uint) System.Runtime.InteropServices.Marshal.SizeOf(header);

                if (headerSize > maxDataBlockSize)
                {
                    throw new InvalidOperationException(SafeFormatter.Format(TransferLocalization.Culture, 
                        "Can't fit swap header of {0} bytes to the max data block size of {1} bytes.", headerSize, maxDataBlockSize));
                }
                using (var buffer = new AdHocBuffer<byte>(operation.Data))
                {
                    buffer.WriteStructure(ref header);
                }
                operation.Offset = 0;
                operation.Length = headerSize;
                operation.Initialized = true;
                writeOperations.Add(operation, context.CancellationTokenSource.Token);

                _logger.Debug("Finished reading data from swap volume");
            }
            catch (Exception e)
            {
                _logger.ErrorException(e, "Reader task has failed for swap volume");
                context.CancellationTokenSource.Cancel();
                throw;
            }
            finally
            {
                // Completing the queue lets the writers finish after the single header block.
                writeOperations.CompleteAdding();
            }
        }
    }
}
