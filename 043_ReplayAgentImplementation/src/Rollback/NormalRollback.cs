/*
 * Restores a volume from a replay image with TevoLib's normal, non-instant restore, reporting
 * progress and cancellation through a native callback. NormalRollbackFactory builds NormalRollback
 * objects, and NormalRollbackRunner starts and waits for them one at a time. NormalRollback runs
 * DoRollbackInternal on a background task, which adjusts the rollback flags, calls
 * PerformRollback, and then does post-restore steps that depend on those flags. CopyData offers a
 * separate two-task path: one task reads 8 MiB blocks from a source handle into a bounded queue,
 * and the other writes them to a target handle.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Implementation.HyperV.FileFilterDriver;
using Replay.Common.Constants;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Containers.Contracts.Buffers;
using Replay.Common.Containers.Implementation.Buffers;
using Replay.Common.Implementation.Utilities.CollectionAlgorithms;
using Replay.Logging;

namespace Replay.Agent.Implementation.Rollback {
    /// <summary>
    /// Only volume rollbacks are built here; disk rollbacks are refused.
    /// </summary>
    public class NormalRollbackFactory : IRollbackFactory {
        public IRollback Create(
            VolumeRollbackSpecification volumeRollbackSpecification,
            ITevoLibWrapper tevoLibWrapper,
            IStorageService storageService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            IWin32 win32,
            IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address,
            uint replayEnginePort,
            string securityProvider,
            string domain,
            string userName,
            string password,
            CancellationToken cancellationToken,
            TimeSpan networkTimeout,
            IFileFilterDriverApi fileFilterDriverApi) {
            // Null is passed for the disk specification, so a rollback made here works only from
            // the volume specification.
            return new NormalRollback(
                volumeRollbackSpecification,
                null,
                tevoLibWrapper,
                storageService,
                coreCallbackConfigurationWriter,
                commonMetadataService,
                driversService,
                win32,
                allAgentVolumes,
                replayEngineIpv4Address,
                replayEnginePort,
                securityProvider,
                domain,
                userName,
                password,
                cancellationToken,
                networkTimeout,
                fileFilterDriverApi);
        }

        public IRollback CreateDiskRollback(
            DiskRollbackSpecification diskRollbackSpecification,
            ITevoLibWrapper tevoLibWrapper,
            IStorageService storageService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            IWin32 win32,
            IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address,
            uint replayEnginePort,
            string securityProvider,
            string domain,
            string userName,
            string password,
            bool isRunningOnRecoveryConsoleInstance,
            CancellationToken cancellationToken,
            TimeSpan networkTimeout) {
            // Callers that ask this factory for a disk rollback always get NotSupportedException.
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Progress and outcome are published through the inherited State, FailureReason,
    /// TotalBytesToRestore and BytesRestoredSoFar members, plus the Progress event.
    /// </summary>
    public class NormalRollback : RollbackBase {
        private readonly TimeSpan _networkTimeout;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private Task _rollbackTask;
        /// <summary>
        /// Makes the check-then-cancel in CancelTasks atomic when the reader and the writer fault
        /// at about the same moment.
        /// </summary>
        private object _cancelCopyLock;

        /// <summary>
        /// Shared by every CopyData call on this instance; ReadBlocks takes one buffer per block
        /// from it.
        /// </summary>
        private AdHocBufferAllocator<byte> _bufferAllocator;
        /// <summary>
        /// Bounds the read/write queue in CopyData, so the reader can be at most four blocks ahead
        /// of the writer.
        /// </summary>
        private const int WriteBufferQueue = 4;

        public NormalRollback(
            VolumeRollbackSpecification volumeRollbackSpecification,
            DiskRollbackSpecification diskRollbackSpecification,
            ITevoLibWrapper tevoLibWrapper,
            IStorageService storageService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            IWin32 win32,
            IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address,
            uint replayEnginePort,
            string securityProvider,
            string domain,
            string userName,
            string password,
            CancellationToken cancellationToken,
            TimeSpan networkTimeout,
            IFileFilterDriverApi fileFilterDriverApi)
            : base(
                volumeRollbackSpecification,
                diskRollbackSpecification,
                tevoLibWrapper,
                storageService,
                coreCallbackConfigurationWriter,
                commonMetadataService,
                driversService,
                win32,
                allAgentVolumes,
                replayEngineIpv4Address,
                replayEnginePort,
                securityProvider,
                domain,
                userName,
                password,
                cancellationToken,
                fileFilterDriverApi) {
            _cancelCopyLock = new object();
            _networkTimeout = networkTimeout;
            // Passes the same 8388608 (8 MiB) figure that ReadBlocks uses as its largest chunk,
            // along with the queue bound.
            _bufferAllocator = new AdHocBufferAllocator<byte>(8388608, 0, WriteBufferQueue);
        }

        /// <summary>
        /// Raised once per written block in WriteBlocks and once per native progress callback in
        /// OnRollbackProgress, always with null event args.
        /// </summary>
        public override event EventHandler Progress;

        public override RollbackType Type {
            get { return RollbackType.Normal; }
        }

        public override Task RollbackTask {
            get { return _rollbackTask; }
        }

        /// <summary>
        /// Returns at once; RollbackTask exposes the running task. Wait must not be called before
        /// Start, or it only logs.
        /// </summary>
        public override void Start() {
            _rollbackTask = Task.Factory.StartNew(
                DoRollbackInternal,
                CancellationToken);
        }

        /// <summary>
        /// Blocks until the rollback task ends. Most failures inside DoRollbackInternal are caught
        /// and stored in State and FailureReason rather than being thrown here.
        /// </summary>
        public override void Wait() {
            if (_rollbackTask != null) {
                _rollbackTask.Wait();
            } else {
                _logger.Debug("An attempt to call Wait() on non-existent rollback task has been ignored");
            }
        }

        /// <summary>
        /// Task.Dispose throws if the task has not completed, so Wait should return before this
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (_rollbackTask != null) {
                    _rollbackTask.Dispose();
                    _rollbackTask = null;
                }

                if (_bufferAllocator != null) {
                    _bufferAllocator.Dispose();
                    _bufferAllocator = null;
                }
            }
        }

        /// <summary>
        /// Blocks until TevoLib finishes the restore and stores the resulting volume name in
        /// RestoredVolume. The port is narrowed to ushort, and the timeout is cut to whole seconds,
        /// so 90.7 s is passed as 90.
        /// </summary>
        protected virtual void PerformRollback(RestoreVolumeCallback restoreVolumeCallback, uint flags) {
            RestoredVolume = TevoLibWrapper.RestoreVolumeNormal(
                VolumeRollbackSpecification.VolumeName.GuidName,
                ReplayEngineIpv4Address,
                (ushort)ReplayEnginePort,
                VolumeRollbackSpecification.ImageFile,
                VolumeRollbackSpecification.Epoch,
                VolumeRollbackSpecification.StartEpoch,
                flags,
                VolumeRollbackSpecification.NewEpoch,
                SecurityProvider,
                Domain,
                UserName,
                Password,
                restoreVolumeCallback,
                (uint)_networkTimeout.TotalSeconds);
        }

        protected INativeIOWriter OpenVolumeForWrite(VolumeName volumeName) {
            return Win32.OpenFileForWrite(volumeName.GuidName, false);
        }

        protected INativeIOReader OpenVolumeForRead(VolumeName volumeName) {
            return Win32.OpenFileForRead(volumeName.GuidName, false);
        }

        /// <summary>
        /// Runs a producer/consumer pair and returns only after both finish. A fault in either task
        /// cancels the linked source, which stops the other task.
        /// </summary>
        protected void CopyData(INativeIOReader sourceVirtualVolumeHandle, INativeIOWriter targetVolumeHandle, ulong bytesToCopy) {

            // Linked to the rollback's token, so both an outside cancel and an internal
            // CancelTasks call stop the workers.
            var cts = CancellationTokenSource.CreateLinkedTokenSource(new[] { CancellationToken });
            // A bounded capacity of four makes TryAdd in ReadBlocks wait whenever the writer falls
            // behind.
            var writeBlocks = new BlockingCollection<WriteBlock>(WriteBufferQueue);

            var readBlocksTask = Task.Factory.StartNew(() => ReadBlocks(sourceVirtualVolumeHandle, bytesToCopy, writeBlocks, cts), cts.Token);
            // OnlyOnFaulted means a normal finish or a cancellation does not trigger another
            // cancel.
            readBlocksTask.ContinueWith((t) => CancelTasks(cts), TaskContinuationOptions.OnlyOnFaulted);

            var writeBlocksTask = Task.Factory.StartNew(() => WriteBlocks(targetVolumeHandle, writeBlocks, cts), cts.Token);
            writeBlocksTask.ContinueWith((t) => CancelTasks(cts), TaskContinuationOptions.OnlyOnFaulted);

            try {
                // WaitAll waits for both tasks even if one faults, then throws an
                // AggregateException that holds every failure.
                Task.WaitAll(readBlocksTask, writeBlocksTask);
            } catch (Exception ex) {
                var aggregateException = ex as AggregateException;
                if (aggregateException != null) {
                    // Rethrows a filtered AggregateException when real errors remain. If it
                    // returns instead, the original exception is logged and rethrown below.
                    ThrowIfErrorOccurred(aggregateException, cts);
                }

                _logger.DebugException(ex, "Failed to copy data.");
                throw;
            } finally {
                // Enumerating the collection does not remove items, so any block still queued
                // after a failure or cancel is disposed here.
                writeBlocks.ForEach(x => x.Dispose());
                writeBlocks.Dispose();
                cts.Dispose();
            }
        }

        /// <summary>
        /// Flattens nested aggregates and removes duplicate exception objects.
        /// OperationCanceledException entries are dropped only when the cancel came from inside,
        /// because they are side effects of the real fault.
        /// </summary>
        private void ThrowIfErrorOccurred(AggregateException exception, CancellationTokenSource linkedCancellationTokenSource) {
            var distinctExceptions = exception.Flatten().InnerExceptions.Distinct().ToList();

            if (!distinctExceptions.Any()) {
                return;
            }

            // If the caller's own token was cancelled, the cancellation exceptions are kept, so a
            // new AggregateException with them is thrown.
            if (IsLinkedCancellationRequestedOnly(linkedCancellationTokenSource)) {
                distinctExceptions.RemoveAll(ex => ex is OperationCanceledException);
            }

            if (distinctExceptions.Any()) {
                throw new AggregateException(distinctExceptions);
            }
        }

        private bool IsLinkedCancellationRequestedOnly(CancellationTokenSource linkedCancellationTokenSource) {
            if (linkedCancellationTokenSource != null && linkedCancellationTokenSource.IsCancellationRequested) {
                // This is true only when the linked source was cancelled but the caller's token
                // was not. In that case cancellation came from CancelTasks after a worker fault.
                return !CancellationToken.IsCancellationRequested;
            }
            return false;
        }

        /// <summary>
        /// Any exception from Cancel, such as one thrown by a registered callback, is logged and
        /// swallowed so the continuation never faults.
        /// </summary>
        private void CancelTasks(CancellationTokenSource cts) {
            try {
                lock (_cancelCopyLock) {
                    if (!cts.IsCancellationRequested) {
                        cts.Cancel();
                    }
                }
            } catch (Exception ex) {
                _logger.DebugException(ex, "Cancelling all worker copy disk tasks.");
            }
        }

        /// <summary>
        /// Reads the source in order from offset zero, in blocks of at most 8 MiB, and marks the
        /// queue complete only after the last block is added. If an exception is thrown,
        /// CompleteAdding is skipped; the writer then stops only through cancellation.
        /// </summary>
        private void ReadBlocks(INativeIOReader sourceVirtualVolumeHandle, ulong bytesToCopy, BlockingCollection<WriteBlock> writeBlocks, CancellationTokenSource cts) {

            ulong offset = 0;

            // Progress here counts bytes read and queued, not bytes written, so it can run up to
            // four blocks ahead of the target.
            TotalBytesToRestore = bytesToCopy;

            while (bytesToCopy > 0) {
                cts.Token.ThrowIfCancellationRequested();

                // For example, bytesToCopy of 20 MiB gives blocks of 8, 8 and 4 MiB at offsets 0,
                // 8 MiB and 16 MiB.
                ulong amountOfDataToTransfer = 8388608;

                if (amountOfDataToTransfer > bytesToCopy) {
                    amountOfDataToTransfer = bytesToCopy;
                }

                // The block now owns this buffer. Every failure path before the queue takes it
                // must dispose the block.
                IBuffer<byte> data = _bufferAllocator.Get();

                var sourceOffset = offset;
                // The source offset is also used as the destination offset, so the data is copied
                // to the same position on the target.
                var block = new WriteBlock(data, amountOfDataToTransfer, sourceOffset);
                try {
                    sourceVirtualVolumeHandle.StartRead(data, 0, sourceOffset, amountOfDataToTransfer, null).Wait();
                    // An infinite timeout waits without limit for room in the queue. Cancelling the
                    // linked token makes this throw, and the catch then disposes the block.
                    writeBlocks.TryAdd(block, Timeout.Infinite, cts.Token);                    
                } catch {
                    block.Dispose();
                    throw;
                }

                // Runs only after the block is queued, so a read failure never moves the offset
                // forward.
                bytesToCopy -= amountOfDataToTransfer;
                offset += amountOfDataToTransfer;

                BytesRestoredSoFar = offset;
            }

            // Ends the writer's consuming loop once it has drained the blocks already queued.
            writeBlocks.CompleteAdding();
        }

        /// <summary>
        /// Writes each block to its own offset and blocks until each write completes, so writes
        /// happen one at a time in queue order.
        /// </summary>
        private void WriteBlocks(INativeIOWriter targetVolumeHandle, BlockingCollection<WriteBlock> writeBlocks, CancellationTokenSource cts) {
            // Cancelling the linked token ends the loop with OperationCanceledException, even if
            // blocks remain in the queue.
            foreach (WriteBlock block in writeBlocks.GetConsumingEnumerable(cts.Token)) {

                using (block) {
                    // The using block disposes each block whether the write succeeds or throws.
                    targetVolumeHandle.StartWrite(block.Data, 0, block.DestinationOffset, block.DataLength, null).Wait();

                    // A handler that throws faults the writer task, which then cancels the reader
                    // through the continuation.
                    if (Progress != null) {
                        Progress(this, null);
                    }
                }
            }
        }

        /// <summary>
        /// Mounts the image at the given epochs as a virtual device and returns its name. The
        /// RollbackMount flag is always added, and the volume identifier from TevoLib is discarded.
        /// </summary>
        protected VolumeName MountSourceVolume(MountFlags flags, string imageFile, uint epoch, uint startEpoch) {
            string volumeIdentifier;
            VolumeName virtualDeviceName;
            TevoLibWrapper.MountReplay(
                ReplayEngineIpv4Address,
                (ushort)ReplayEnginePort,
                imageFile,
                epoch,
                startEpoch,
                (ushort)(flags | MountFlags.RollbackMount),
                null,
                SecurityProvider,
                Domain,
                UserName,
                Password,
                0,
                out virtualDeviceName,
                out volumeIdentifier);
            return virtualDeviceName;
        }

        /// <summary>
        /// A null name is ignored, so this can be called safely from cleanup code even when the
        /// mount failed.
        /// </summary>
        protected void DismountSourceVolume(VolumeName virtualDeviceName) {
            if (virtualDeviceName != null) {
                TevoLibWrapper.DismountVirtualDiskVolume(virtualDeviceName);
            }
        }

        /// <summary>
        /// TevoLib calls this during RestoreVolumeNormal. Its return value tells the native side
        /// whether to continue or to stop.
        /// </summary>
        protected int OnRollbackProgress(IntPtr eventArgs) {

            // Copies the native structure into a managed value; the pointer is only read during
            // this call.
            var progressParameters = (RestoreVolumeProgressParameters)Marshal.PtrToStructure(eventArgs, typeof(RestoreVolumeProgressParameters));

            _logger.Trace("Progress for volume '{0}' total bytes to restore '{1}' bytes restored so far '{2}'", VolumeRollbackSpecification.VolumeName, progressParameters.TotalBytesToRestore, progressParameters.BytesRestoredSoFar);

            // Returning Cancelled asks TevoLib to abort. DoRollbackInternal then sees the token
            // and throws OperationCanceledException after PerformRollback returns.
            var result = (int)ErrorCode.Success;

            TotalBytesToRestore = (ulong)progressParameters.TotalBytesToRestore;
            BytesRestoredSoFar = (ulong)progressParameters.BytesRestoredSoFar;

            if (Progress != null) {
                Progress(this, null);
            }

            // Handle the cancellation by sending a signal to TevoLib thread
            if (CancellationToken.IsCancellationRequested) {
                _logger.Debug("Aborting rollback for volume '{0}'", VolumeRollbackSpecification.VolumeName.GuidName);

                State = RollbackState.Canceled;
                FailureReason = new OperationCanceledException(CancellationToken);
                result = (int)ErrorCode.Cancelled;
            }

            return result;
        }

        /// <summary>
        /// Runs on the task that Start launches. Every outcome sets State: Finished, Canceled or
        /// Failed, with TevoLib errors passed to HandleTevoLibException.
        /// </summary>
        protected override void DoRollbackInternal(IStorageMetadata storageMetadata) {

            RestoreVolumeCallback rollbackProgress = OnRollbackProgress;
            // Pins the delegate against garbage collection while native code may call it; the
            // handle is freed in the finally block below.
            GCHandle gch = GCHandle.Alloc(rollbackProgress);

            var isCsvRollback = IsCsvRollback();

            try {
                State = RollbackState.Running;

                // Instant rollback is rejected here, and the exception ends up as a Failed state.
                if (VolumeRollbackSpecification.EnableInstant) {
                    throw new InvalidOperationException(RollbackLocalization.NormalRollbackClassSupportException);
                }

                var flags = (uint)VolumeRollbackSpecification.Flags;

                CheckReadOnlyVolume(storageMetadata);

                bool setPreviousEpoch;
                // Rewrites the requested bits before any use, and decides whether the previous
                // epoch is set after the restore.
                OverrideRollbackFlags(ref flags, out setPreviousEpoch);

                // When a new Tevo Id is forced and volume logging is off, the timestamp update is
                // also skipped, which in turn skips SetPreviousEpoch below.
                if (NeedReassignDriverVolumeId()) {
                    flags |= (uint)RollbackFlags.GenerateNewTevoId;

                    _logger.Debug("Volume already exists. New Tevo Id will be assigned for volume: {0}", VolumeRollbackSpecification.ImageFile);
                }

                if (!IsLoggingEnabled(storageMetadata)) {
                    if ((flags & (uint)RollbackFlags.GenerateNewTevoId) != 0) {
                        flags |= (uint)RollbackFlags.SkipTimestampUpdate;
                    }
                }

                // The CSV lock covers only the restore and the redirected-mode change, and the
                // finally block releases it even on failure or cancel.
                if (isCsvRollback) {
                    TevoLibWrapper.LockCsvConfiguration();
                }
                try {
                    LogVolumeInformation(storageMetadata, VolumeRollbackSpecification.VolumeName, "Before rollback:\n{0}");

                    _logger.Debug(
                        "Starting normal rollback for volume '{0}' replay engine IP address '{1}' port '{2}' image file '{3}' epoch '{4}' start epoch '{5}' flags '{6}' new epoch '{7}' security provider '{8}' domain '{9}', user name '{10}'",
                        VolumeRollbackSpecification.VolumeName.GuidName,
                        ReplayEngineIpv4Address,
                        ReplayEnginePort,
                        VolumeRollbackSpecification.ImageFile,
                        VolumeRollbackSpecification.Epoch,
                        VolumeRollbackSpecification.StartEpoch,
                        (RollbackFlags)flags,
                        VolumeRollbackSpecification.NewEpoch,
                        SecurityProvider,
                        Domain,
                        UserName
                        );

                    PerformRollback(rollbackProgress, flags);
                    // Catches a cancel seen by OnRollbackProgress, or one that came after the
                    // restore, so that the post-restore steps below are skipped.
                    if (CancellationToken.IsCancellationRequested) {
                        throw new OperationCanceledException(CancellationToken);
                    }

                    // Redirected mode is turned off only after a restore that was not cancelled.
                    if (isCsvRollback) {
                        TevoLibWrapper.CsvSetRedirectedMode(RestoredVolume, false);
                    }
                } finally {
                    if (isCsvRollback) {
                        TevoLibWrapper.UnlockCsvConfiguration();
                    }
                }

                // With ModifySource set, logging is turned off on the restored volume.
                if ((flags & (uint)RollbackFlags.ModifySource) == (uint)RollbackFlags.ModifySource) {
                    _logger.Info("Rollback is using a modified source volume, so volume {0} will require a base image next snap", RestoredVolume);
                    TevoLibWrapper.DisableVolumeLogging(RestoredVolume);
                }

                // Start time marker for CDP rollback
                if (setPreviousEpoch && ((flags & (uint)RollbackFlags.SkipTimestampUpdate) == 0)) {
                    // Runs only when OverrideRollbackFlags asked for it and SkipTimestampUpdate
                    // was not set.
                    TevoLibWrapper.SetPreviousEpoch(RestoredVolume, VolumeRollbackSpecification.Epoch);
                }

                TryPostprocessBootVolume();

                // Logs the restored volume under the original display name, with the name TevoLib
                // returned.
                LogVolumeInformation(storageMetadata, new VolumeName(RestoredVolume, VolumeRollbackSpecification.VolumeName.DisplayName), "After rollback:\n{0}");

                State = RollbackState.Finished;

                _logger.Debug("Rollback for volume '{0}' has been finished successfully", RestoredVolume);
            } catch (OperationCanceledException ex) {
                State = RollbackState.Canceled;
                FailureReason = ex;

                _logger.ErrorException(FailureReason, "Rollback for volume '{0}' has been canceled", VolumeRollbackSpecification.VolumeName.GuidName);
            } catch (TevoLibraryErrorException ex) {
                HandleTevoLibException(ex);
            } catch (Exception ex) {
                State = RollbackState.Failed;
                FailureReason = ex;

                _logger.ErrorException(FailureReason, "Rollback for volume '{0}' has failed", VolumeRollbackSpecification.VolumeName.GuidName);
            } finally {
                // Always frees the pinned callback, because PerformRollback has returned by now
                // and native code no longer calls it.
                gch.Free();
            }
        }

        /// <summary>
        /// Always clears 0x1000, then sets exactly one of 0x400 and 0x800. For example, 0x20
        /// becomes 0x820 with setPreviousEpoch true, and 0 becomes 0x440 with it false.
        /// </summary>
        private static void OverrideRollbackFlags(ref uint flags, out bool setPreviousEpoch) {
            flags = flags & ~0x1000u;

            // Either bit, 0x20 or 0x100, selects the first branch; other bits pass through
            // unchanged.
            if ((flags & 0x20u) != 0 || (flags & 0x100u) != 0) {
                flags = flags & ~0x400u;
                flags = flags | 0x800u;
                setPreviousEpoch = true;
            } else {
                flags = flags & ~0x800u;
                flags = flags | 0x400u | 0x40u;
                setPreviousEpoch = false;
            }
        }
    }

    /// <summary>
    /// Runs the rollbacks in order, never in parallel.
    /// </summary>
    public class NormalRollbackRunner : RollbackRunnerBase {
        public NormalRollbackRunner(
            StartRollbackRequest startRollbackRequest,
            IRollbackFactory rollbackFactory,
            ITevoLibWrapper tevoLibWrapper,
            IStorageService storageService,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            IWin32 win32,
            VolumesCollection allAgentVolumes,
            bool isRunningOnRecoveryConsoleInstance,
            IFileFilterDriverApi fileFilterDriverApi)
            : base(startRollbackRequest, rollbackFactory, tevoLibWrapper, storageService, commonMetadataService, driversService, coreCallbackConfigurationWriter, win32, allAgentVolumes, isRunningOnRecoveryConsoleInstance, fileFilterDriverApi) {
        }

        /// <summary>
        /// Each rollback must end before the next one starts. Wait logs the outcome instead of
        /// throwing, so a failed rollback does not stop the loop.
        /// </summary>
        protected override void DoExecuteRollbacksInternal() {
            foreach (var rollback in Rollbacks) {
                rollback.Start();
                rollback.Wait();

                // Checks the runner's own token after each rollback, so a cancel stops the
                // remaining rollbacks from starting.
                CancellationTokenSource.Token.ThrowIfCancellationRequested();
            }
        }
    }
}
