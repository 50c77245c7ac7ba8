/*
 * Runs a snapshot transfer whose volume data goes straight to cloud storage, one volume at a time.
 * StartTransferSession prepares the shadow copy and volumes and builds the session. ConnectToCloud
 * must run before StartDataTransfer. StartDataTransfer converts the changed-block bitmap to 32 KiB
 * records, opens a file writer and starts a background pipeline. In that pipeline one reader fills
 * pooled buffers from the volume, several writers upload them and return the buffers, and a
 * completion task closes the file. The shared VolumeTransferContext carries progress and errors to
 * GetDataTransferProgress, Cancel, Delete and Dispose.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.ShadowCopy;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Contracts.Collections;
using Replay.Common.Containers.Contracts.Memory;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Transfer;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer.Cloud
{
    public class CloudTransferSession : TransferSessionBase, ICloudTransferSession
    {
        private static readonly ILogger Logger = LoggerFactory.Instance.GetCurrentClassLogger();
        /// <summary>
        /// Record sizes in bytes: the incoming bitmap counts 8192-byte records, and the cloud file
        /// uses 32768-byte records.
        /// </summary>
        private const uint SourceRecordSize = 8 * 1024;
        private const uint TargetRecordSize = 32 * 1024;
        /// <summary>
        /// WriteBufferSize is 8192 * 1024 = 8388608 bytes. As a read limit this allows 8388608 /
        /// 32768 = 256 target records per read.
        /// </summary>
        private const uint RecordsPerBuffer = 1024;
        /// <summary>
        /// Both the pool of free buffers and the queue of filled buffers hold 16 entries. At most
        /// 16 buffers of 8 MiB, 128 MiB in total, exist per volume transfer.
        /// </summary>
        private const uint ReadWriteOperationCollectionCapacity = 16;
        private const uint WriteBufferSize = SourceRecordSize * RecordsPerBuffer;
        private readonly object _theLock = new object();
        private readonly ICloudConnectionFactory _cloudConnectionFactory;
        /// <summary>
        /// Context of the current or last volume transfer. Each StartDataTransfer replaces it, and
        /// Delete and Dispose dispose it.
        /// </summary>
        private VolumeTransferContext _volumeTransferContext;
        private ICloudConnection _cloudConnection;
        /// <summary>
        /// Size of the current volume, set in StartDataTransfer. ReadDataBlock zero-fills any part
        /// of a read past it.
        /// </summary>
        private ulong _volumeSize;

        protected CloudTransferSession(string agentHostName, TakeSnapshotRequest request, System.Threading.CancellationToken cancellationToken, IStorageService storageService, IShadowCopy shadowCopy,
            Dictionary<VolumeName, VolumeInfo> volumes, Dictionary<VolumeName, Exception> errorVolumes, AgentTransferSettings transferSettings, Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles,
            IList<ExcludedWriterStatus> excludedWritersStatuses, ICloudConnectionFactory cloudConnectionFactory,
            IBlockChecksumReaderFactory blockChecksumReaderFactory)
            : base(agentHostName, request, cancellationToken, storageService, shadowCopy, volumes, errorVolumes, transferSettings, shadowCopyFiles, excludedWritersStatuses, blockChecksumReaderFactory)
        {
            _cloudConnectionFactory = cloudConnectionFactory;
        }

        public void ConnectToCloud(CloudConnectionParameters connectionInfo)
        {
            // The lock and null check let the first call win. Later calls keep the existing
            // connection even with other parameters.
            lock (_theLock)
            {
                if (_cloudConnection == null)
                {
                    _cloudConnection = _cloudConnectionFactory.Create(connectionInfo);
                }
            }
        }

        /// <summary>
        /// Requires that ConnectToCloud has run, because the file writer comes from
        /// _cloudConnection.
        /// </summary>
        public virtual void StartDataTransfer(VolumeName volume, CloudVolumeTransferParameters transferInfo)
        {
            VolumeInfo volumeInfo;
            if (!Volumes.TryGetValue(volume, out volumeInfo))
            {
                throw new InvalidOperationException(string.Format(CultureInfo.InvariantCulture, "Volume '{0}' has not been found", volume));
            }

            // A previous context is disposed even if unfinished. Its Dispose waits for its
            // completion task when one exists, so this call can block until the earlier pipeline
            // ends.
            if (_volumeTransferContext != null)
            {
                if (!_volumeTransferContext.IsFinished)
                {
                    Logger.Warn("Previous volume '{0}' transfer was not finished but new transfer for volume '{1}' has been started.", _volumeTransferContext.VolumeInfo.VolumeName, volume.DisplayName);
                }

                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }

            _volumeSize = volumeInfo.Volume.Reader.GetFileSize();

            // The converted bitmap, its capacity and the 32 KiB record size are written back into
            // transferInfo, so the file writer sizes the file from them. Example: 10 set bits give
            // TotalBytesToTransfer = 10 * 32768 = 327680 bytes.
            IBitmap bitmap = ConvertToTargetBitmap(transferInfo.GetBitmap());
            transferInfo.BitmapBlocksCapacity = bitmap.Count;
            transferInfo.SetBitmap(bitmap);
            transferInfo.RecordSize = TargetRecordSize;
            // If CreateFileWriter throws, no new context is stored, and the previous one has
            // already been disposed.
            _volumeTransferContext = new VolumeTransferContext
            {
                VolumeInfo = volumeInfo,
                Bitmap = bitmap,
                BytesTransferred = 0,
                TotalBytesToTransfer = (long) bitmap.CountSetBits() * TargetRecordSize,
                FileWriter = _cloudConnection.CreateFileWriter(transferInfo),
                CancellationTokenSource = System.Threading.CancellationTokenSource.CreateLinkedTokenSource(CancellationToken)
            };

            // The pipeline runs on a long-running task that is not awaited. Callers see its
            // outcome through the context via GetDataTransferProgress.
            System.Threading.Tasks.Task.Factory.StartNew(() => DataTransferTask(_volumeTransferContext, WriteBufferSize, transferInfo.ParallelWrites), CancellationToken, System.Threading.Tasks.TaskCreationOptions.LongRunning, System.Threading.Tasks.TaskScheduler.Default).IgnoreExceptions();
        }

        public TransferProgressInfo GetDataTransferProgress()
        {
            var result = new TransferProgressInfo();

            // Before any StartDataTransfer, the result reports an error instead of throwing.
            if (_volumeTransferContext == null)
            {
                result.Error = new WCFClientBase.ServerError(new InvalidOperationException("Transfer has not been started"));
            }
            else
            {
                // Interlocked.Read gives untorn 64-bit reads while writer tasks update
                // BytesTransferred.
                result.Transferred = (ulong)System.Threading.Interlocked.Read(ref _volumeTransferContext.BytesTransferred);
                result.TotalBytesToTransfer = (ulong)System.Threading.Interlocked.Read(ref _volumeTransferContext.TotalBytesToTransfer);
                result.TransferStage = _volumeTransferContext.IsFinished ? O3EDirectToTargetTransferStage.Finished : O3EDirectToTargetTransferStage.Transferring;

                // Error can be set while TransferStage already reads Finished, so callers must
                // check both.
                if (_volumeTransferContext.Exception != null)
                {
                    var errorMessage = "Failed to send data to cloud storage";
                    result.Error = new WCFClientBase.ServerError(new TransferFailedException(errorMessage, _volumeTransferContext.Exception));
                }
            }

            return result;
        }

        public void Cancel(VolumeName volumeName)
        {
            if (_volumeTransferContext == null)
            {
                Logger.Warn("Transfer context is null so cannot cancel transferring from volume '{0}'", volumeName);
                return;
            }

            // Only the volume being transferred can be cancelled. Another name throws, while a
            // missing context only logs.
            if (_volumeTransferContext.VolumeInfo.VolumeName != volumeName)
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture, "Requested cancelation for volume '{0}' however currently transferred volume is '{1}'", volumeName, _volumeTransferContext.VolumeInfo.VolumeName), "volumeName");
            }

            if (_volumeTransferContext.CancellationTokenSource != null)
            {
                // Cancelling the linked source stops the reader and writers at their next token
                // check. It also ends their blocked Take, Add and consuming enumeration.
                _volumeTransferContext.CancellationTokenSource.Cancel();
            }
        }

        public override void Cancel()
        {
            if (_volumeTransferContext != null)
            {
                Cancel(_volumeTransferContext.VolumeInfo.VolumeName);
            }
        }

        public override void Delete(bool backupSucceeded)
        {
            base.Delete(backupSucceeded);

            // Disposing the context waits for the completion task, so Delete can block until
            // in-flight writes end.
            if (_volumeTransferContext != null)
            {
                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }
        }
        
        public static CloudTransferSession StartTransferSession(string agentHostName, TakeSnapshotRequest request, System.Threading.CancellationToken cancellationToken, IShadowCopyService shadowCopyService, IDriversService driversService,
            IStorageService storageService, ITevoLibWrapper driverApi, AgentTransferSettings transferSettings, ICloudConnectionFactory cloudConnectionFactory, IBlockChecksumReaderFactory blockChecksumReaderFactory)
        {
            try
            {
                // Storage metadata is needed only while preparing, and is disposed once the
                // session is built or preparation fails.
                using (var storageMetadata = storageService.GetMetadata())
                {
                    Dictionary<VolumeName, Exception> errors;
                    IShadowCopy shadowCopy;
                    Dictionary<VolumeName, VolumeInfo> volumes = null;
                    Dictionary<VolumeName, ShadowCopyFilesCollection> shadowCopyFiles;
                    List<VolumeName> skippedVolumes;
                    List<ExcludedWriterStatus> excludedWritersStatuses;
                    PrepareToTakeSnapshot(request, shadowCopyService, driversService, driverApi, storageMetadata, out errors, out shadowCopy, out shadowCopyFiles, out skippedVolumes, out excludedWritersStatuses);
                    // After PrepareToTakeSnapshot has produced a shadow copy, any later failure
                    // disposes that shadow copy and every volume and driver volume opened so far,
                    // then rethrows. On success they pass to the new session.
                    try
                    {
                        volumes = FixVolumeListAfterRetrievingShadowVolumeInformation(request, driversService, storageService, storageMetadata, shadowCopy, skippedVolumes, errors);

                        return new CloudTransferSession(agentHostName, request, cancellationToken, storageService, shadowCopy, volumes, errors, transferSettings, shadowCopyFiles, excludedWritersStatuses,
                            cloudConnectionFactory, blockChecksumReaderFactory);
                    }
                    catch
                    {
                        shadowCopy.Dispose();
                        if (volumes != null)
                        {
                            foreach (VolumeInfo volumeInfo in volumes.Values)
                            {
                                var disposableVolume = volumeInfo.Volume;
                                if (disposableVolume != null)
                                {
                                    disposableVolume.Dispose();
                                }

                                var disposableDriverVolume = volumeInfo.DriverVolume;
                                if (disposableDriverVolume != null)
                                {
                                    disposableDriverVolume.Dispose();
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
                // Every failure, including the rethrow from the cleanup path, is logged and
                // wrapped in TransferFailedException.
                Logger.ErrorException(e, "Failed to take snapshot");
                throw new TransferFailedException(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed only on explicit disposal, not on the finalizer path.
            if (disposing && _volumeTransferContext != null)
            {
                _volumeTransferContext.Dispose();
                _volumeTransferContext = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Order matters. The reader starts before CreateFile so reading overlaps file creation,
        /// and writers start only after the file exists. The completion task starts last, so it
        /// waits on every worker. writeTasksCount comes from ParallelWrites.
        /// </summary>
        private void DataTransferTask(VolumeTransferContext context, uint maxDataBlockSize, uint writeTasksCount)
        {
            BlockingCollection<ReadWriteOperation> operationsStore = InitializeOperationStore(maxDataBlockSize);
            BlockingCollection<ReadWriteOperation> writeOperations = new BlockingCollection<ReadWriteOperation>((int) ReadWriteOperationCollectionCapacity);

            context.ReadTask = System.Threading.Tasks.Task.Factory.StartNew(() => ReadTask(context, operationsStore, writeOperations, maxDataBlockSize), context.CancellationTokenSource.Token, System.Threading.Tasks.TaskCreationOptions.LongRunning, System.Threading.Tasks.TaskScheduler.Default);

            try
            {
                context.FileWriter.CreateFile();
            }
            catch (Exception ex)
            {
                // A failed create marks the context finished with the error and cancels the token,
                // which stops the reader that is already running. The rethrow ends this task
                // before any writer starts.
                Logger.ErrorException(ex, "File creation failed.");
                context.Exception = ex;
                context.IsFinished = true;
                context.CancellationTokenSource.Cancel();
                throw;
            }

            for (int i = 0; i < writeTasksCount; i++)
            {
                context.WriteTasks.Add(System.Threading.Tasks.Task.Factory.StartNew(() => WriteTask(context, writeOperations, operationsStore), context.CancellationTokenSource.Token, System.Threading.Tasks.TaskCreationOptions.LongRunning, System.Threading.Tasks.TaskScheduler.Default));
            }

            context.FinishWriteTask = System.Threading.Tasks.Task.Factory.StartNew(context.WaitCompletion);

            try
            {
                // WaitCompletion catches worker failures itself and stores them, so they surface
                // when FinalizeWrites rethrows context.Exception.
                context.FinishWriteTask.Wait();
                FinalizeWrites(context);
            }
            catch (AggregateException aggregate)
            {
                // Example: a read error makes the reader cancel the token, so the writers end
                // cancelled. WaitAll throws an AggregateException holding all of these,
                // WaitCompletion stores it and FinalizeWrites rethrows it. Here the flattened list
                // keeps only the read error. A pure cancellation leaves an empty
                // AggregateException.
                context.Exception = new AggregateException(aggregate.Flatten().InnerExceptions.Where(x => !(x is OperationCanceledException)));
                Logger.ErrorException(context.Exception, "Data transfer task was canceled");
            }
            catch (Exception e)
            {
                context.Exception = e;
                Logger.ErrorException(e, "Data transfer task has failed");
            }
        }

        private void ReadTask(VolumeTransferContext context, BlockingCollection<ReadWriteOperation> operationsStore, BlockingCollection<ReadWriteOperation> writeOperations, uint maxDataBlockSize)
        {
            try
            {
                // Extents of set bits are capped at 256 records. Example: an extent at index 10
                // with length 3 reads 98304 bytes from offset 327680.
                foreach (var indexLengthPair in context.Bitmap.EnumerateExtents(maxDataBlockSize / TargetRecordSize))
                {
                    context.CancellationTokenSource.Token.ThrowIfCancellationRequested();

                    // Take blocks while all 16 pooled buffers are with writers, which keeps
                    // reading at the upload rate.
                    ReadWriteOperation operation = operationsStore.Take(context.CancellationTokenSource.Token);
                    using (var adHocBuffer = new AdHocBuffer<byte>(operation.Data))
                    {
                        ReadDataBlock(context.VolumeInfo, adHocBuffer, indexLengthPair.Index * TargetRecordSize, (uint) (indexLengthPair.Length * TargetRecordSize));
                    }

                    operation.Offset = indexLengthPair.Index * TargetRecordSize;
                    operation.Length = (uint) (indexLengthPair.Length * TargetRecordSize);
                    operation.Initialized = true;

                    // Add blocks while 16 filled buffers are already waiting for writers.
                    writeOperations.Add(operation, context.CancellationTokenSource.Token);
                }
            }
            catch (OperationCanceledException ex)
            {
                Logger.ErrorException(ex, "Reader task was canceled");
                throw;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, "Reader task has failed");
                // Any other failure cancels the shared token, so the writers and the completion
                // wait stop too.
                context.CancellationTokenSource.Cancel();
                throw;
            }
            finally
            {
                // Completing the queue lets the writers' consuming loops end once it is drained,
                // on success and on failure.
                writeOperations.CompleteAdding();
            }
        }

        /// <summary>
        /// Reads one block from the volume into the buffer and zero-fills whatever part lies past
        /// the volume end.
        /// </summary>
        private void ReadDataBlock(VolumeInfo volumeInfo, IBuffer<byte> buffer, ulong offset, uint length)
        {
            ulong maxOffset;
            ulong exceededDataLength = 0;

            //if the last record is 4kb and we are using cbt adjusted to 32kb (previously 512bytes adjusted to 4kb)
            //the device reader will return an error since we are asking to read 32kb out of 4kb.
            maxOffset = _volumeSize;
            // Example with a 102400-byte volume: offset 98304 and length 32768 end at 131072, so
            // exceededDataLength is 28672. Then 4096 bytes are read and 28672 bytes are zeroed
            // from buffer position 4096. An offset past the end zeroes the whole buffer without
            // reading.
            if (offset > maxOffset)
            {
                buffer.ZeroMemory();
                return;
            }
            if (offset + length > maxOffset)
            {
                exceededDataLength = offset + length - maxOffset;
            }
            var validDataLength = length - exceededDataLength;

            // The wait makes each read synchronous inside the reader task.
            var readVolumeBufferTask = volumeInfo.Volume.StartRead(buffer, 0, offset, validDataLength, null);
            readVolumeBufferTask.Wait();

            if (exceededDataLength > 0)
            {
                buffer.ZeroMemory((uint)validDataLength, (uint)exceededDataLength);
            }
        }

        private static void WriteTask(VolumeTransferContext context, BlockingCollection<ReadWriteOperation> writeOperations, BlockingCollection<ReadWriteOperation> operationsStore)
        {
            try
            {
                // Each queued operation goes to one writer only, so blocks may reach the file in
                // any order, each at its own offset.
                foreach (ReadWriteOperation operation in writeOperations.GetConsumingEnumerable(context.CancellationTokenSource.Token))
                {
                    context.CancellationTokenSource.Token.ThrowIfCancellationRequested();

                    context.FileWriter.Write(operation.Data, operation.Offset, operation.Length);
                    // Progress counts bytes sent, including any zero fill past the volume end.
                    System.Threading.Interlocked.Add(ref context.BytesTransferred, operation.Length);
                    operation.Initialized = false;

                    // Returning the buffer to the pool unblocks the reader's Take.
                    operationsStore.Add(operation, context.CancellationTokenSource.Token);
                }
            }
            catch (OperationCanceledException ex)
            {
                Logger.ErrorException(ex, "Writer task was canceled");
                throw;
            }
            catch (Exception ex)
            {
                Logger.ErrorException(ex, "Writer task has failed");
                // A write failure cancels the shared token, which stops the reader and the other
                // writers.
                context.CancellationTokenSource.Cancel();
                throw;
            }
            finally
            {
                writeOperations.CompleteAdding();
            }
        }

        private static void FinalizeWrites(VolumeTransferContext context)
        {
            // Progress is set to the total and IsFinished to true even after a failed transfer.
            // The Error in the progress result is what tells success from failure.
            context.BytesTransferred = context.TotalBytesToTransfer;
            context.IsFinished = true;

            // Releases the writer and token source. The completion task has already ended here, so
            // the wait inside Dispose returns at once.
            context.Dispose();

            if (context.Exception != null)
            {
                throw context.Exception;
            }
        }

        private static BlockingCollection<ReadWriteOperation> InitializeOperationStore(uint maxBlockSize)
        {
            // Prefills 16 reusable buffers of maxBlockSize bytes (8388608 here), so the reader
            // never allocates per extent.
            var result = new BlockingCollection<ReadWriteOperation>((int) ReadWriteOperationCollectionCapacity);

            for (int i = 0; i < ReadWriteOperationCollectionCapacity; i++)
            {
                result.Add(new ReadWriteOperation { Data = new byte[maxBlockSize] });
            }

            return result;
        }

        private static IBitmap ConvertToTargetBitmap(IBitmap sourceBitmap)
        {
            IBitmap result = sourceBitmap.TranslateUnits(SourceRecordSize, TargetRecordSize);
            Logger.Debug("Converted bitmap from '{0}' to '{1}' block. New bitmap has '{2}' allocated blocks to transfer", SourceRecordSize, TargetRecordSize, result.CountSetBits());

            return result;
        }

        /// <summary>
        /// State of one volume transfer, written by the pipeline tasks and read by the session's
        /// polling and cancel methods.
        /// </summary>
        private sealed class VolumeTransferContext : IDisposable
        {
            private readonly object _disposeLock = new object();
            public ICloudSnapshotFileWriter FileWriter { get; set; }
            public VolumeInfo VolumeInfo { get; set; }
            public IBitmap Bitmap { get; set; }
            /// <summary>
            /// Public fields rather than properties, so they can be passed by ref to Interlocked.
            /// </summary>
            public long BytesTransferred;
            public long TotalBytesToTransfer;
            public bool IsFinished { get; set; }
            public Exception Exception { get; set; }
            public System.Threading.CancellationTokenSource CancellationTokenSource { get; set; }
            /// <summary>
            /// Its getter is private, and inside the class only WaitCompletion reads it.
            /// </summary>
            public System.Threading.Tasks.Task ReadTask { private get; set; }
            public IList<System.Threading.Tasks.Task> WriteTasks { get; private set; }
            public System.Threading.Tasks.Task FinishWriteTask { get; set; }

            public VolumeTransferContext()
            {
                WriteTasks = new List<System.Threading.Tasks.Task>();
            }

            public void Dispose()
            {
                // The lock keeps concurrent calls from FinalizeWrites and the session from
                // disposing twice. Nulling the fields turns later calls into waits only.
                lock (_disposeLock)
                {
                    if (FinishWriteTask != null)
                    {
                        // Waiting first lets WaitCompletion finish closing the file before the
                        // writer is disposed.
                        FinishWriteTask.Wait();
                    }

                    if (FileWriter != null)
                    {
                        FileWriter.Dispose();
                        FileWriter = null;
                    }

                    if (CancellationTokenSource != null)
                    {
                        CancellationTokenSource.Dispose();
                        CancellationTokenSource = null;
                    }
                }
            }

            public void WaitCompletion()
            {
                try
                {
                    // Waits on every writer plus the reader. The file is committed only if all of
                    // them complete without an exception or cancellation.
                    var tasks = WriteTasks.ToList();
                    tasks.Add(ReadTask);

                    System.Threading.Tasks.Task.WaitAll(tasks.ToArray());
                    FileWriter.Close(true);
                }
                catch (Exception ex)
                {
                    Logger.DebugException(ex, "Waiting worker tasks to complete threw an exception");

                    try
                    {
                        // Closes without committing. A failure here is only logged, so the worker
                        // failure stays the recorded Exception.
                        FileWriter.Close(false);
                    }
                    catch (Exception closeException)
                    {
                        Logger.DebugException(closeException, "File writer close without committing changes was failed");
                        //exception handled otherwise we will loose the original exception
                    }

                    Exception = ex;
                }
            }
        }
    }
}
