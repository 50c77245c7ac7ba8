/*
 * Runs an export of a set of source disks and volumes on a background task and records how each
 * one ended. Callers register disks and volumes through AddDisk and AddVolume, which wrap each in
 * a carrier built by the subclass. Each carrier gets its own completion source, and its task
 * reports that item's outcome. Prepare checks that both lists are non-empty. Start then runs the
 * subclass's RunWorker on a new task. RunWorker walks the carriers with the ForEach helpers, which
 * turn each per-item exception or cancellation into that item's task result. IsFaulted,
 * GetFaultExceptions and VolumesStatus read those results back, and a disk's fault is charged to
 * every volume that lists the disk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.VolumesAndDisksWorker;
using Replay.Common.Contracts.Virtualization;
using Replay.Logging;

namespace Replay.Common.Implementation.VolumesAndDisksWorker
{
    /// <summary>
    /// Handles the process of reading disks/volumes and providing them as data streams
    /// </summary>
    public abstract class VolumesAndDisksWorker<TSourceDisk, TSourceVolume> : IVolumesAndDisksWorker
        where TSourceDisk : WorkerSourceDisk
        where TSourceVolume : WorkerSourceVolume
    {        
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Passed to Task.Factory.StartNew in Start and checked before each carrier in every
        /// ForEach helper, so cancelling it stops the next iteration.
        /// </summary>
        private readonly CancellationToken _cancellationToken;

        /// <summary>
        /// Carrier objects for every source volume whose data will be exported
        /// </summary>
        private readonly List<TSourceVolume> _sourceVolumes;
        
        /// <summary>
        /// Carrier objects for every source disk whose data will be exported
        /// </summary>
        private readonly List<TSourceDisk> _sourceDisks;

        /// <summary>
        /// This class never adds entries here. GetFaultExceptions only sets FailureReason on
        /// entries that already exist and still have none.
        /// </summary>
        private IDictionary<VolumeName, VolumeExportStatus> _volumesStatus;

        /// <summary>
        /// Null until Start is first called. Start refuses to run again only while this task is
        /// still incomplete.
        /// </summary>
        private Task _workerTask;

        protected VolumesAndDisksWorker(CancellationToken cancellationToken)
        {
            _cancellationToken = cancellationToken;

            _sourceVolumes = new List<TSourceVolume>();
            _sourceDisks = new List<TSourceDisk>();
            _volumesStatus = new Dictionary<VolumeName, VolumeExportStatus>();
        }

        public virtual Task WorkerTask
        {
            get { return _workerTask; }
        }

        /// <summary>
        /// Dictionary that maps failure reason to volumes
        /// </summary>
        public virtual IDictionary<VolumeName, VolumeExportStatus> VolumesStatus
        {
            get { return _volumesStatus; }
        }

        public abstract ulong TotalBytesToProcess { get; }

        public abstract ulong TotalBytesProcessed { get; }

        public bool IsFaulted
        {
            get
            {
                // True as soon as any single volume or disk task has faulted, even if all the
                // others succeeded. Cancelled tasks do not count as faulted.
                return _sourceVolumes.Any(v => v.WorkerTaskCompletionSource.Task.IsFaulted) ||
                    _sourceDisks.Any(d => d.WorkerTaskCompletionSource.Task.IsFaulted);
            }
        }
 
        /// <summary>
        /// Exposed as IEnumerable so subclasses can read the carriers but only AddVolume and
        /// AddDisk can grow the lists.
        /// </summary>
        protected IEnumerable<TSourceVolume> SourceVolumes
        {
            get { return _sourceVolumes; }
        }

        protected IEnumerable<TSourceDisk> SourceDisks
        {
            get { return _sourceDisks; }
        }

        protected CancellationToken CancellationToken
        {
            get { return _cancellationToken; }
        }

        /// <summary>
        /// Helper to call on faulted worker to get all exceptions raised inside.
        /// </summary>
        public virtual AggregateException GetFaultExceptions()
        {
            // Each added entry is a Task.Exception, which is itself an AggregateException, so the
            // result nests one aggregate per faulted item.
            var exceptions = new List<Exception>();

            // Volumes are handled before disks, so a volume's own exception wins over any disk
            // exception as its FailureReason.
            foreach (var volume in SourceVolumes.Where(v => v.WorkerTaskCompletionSource.Task.IsFaulted))
            {
                exceptions.Add(volume.WorkerTaskCompletionSource.Task.Exception);
                // Only the first reason is kept; repeated calls leave an already set FailureReason
                // unchanged.
                if (_volumesStatus.ContainsKey(volume.Metadata.Name) && _volumesStatus[volume.Metadata.Name].FailureReason == null)
                {
                    _volumesStatus[volume.Metadata.Name].FailureReason = volume.WorkerTaskCompletionSource.Task.Exception;
                }

            }

            foreach (var disk in SourceDisks.Where(v => v.WorkerTaskCompletionSource.Task.IsFaulted))
            {
                exceptions.Add(disk.WorkerTaskCompletionSource.Task.Exception);
       
                // A faulted disk is charged to every volume whose metadata lists that disk number.
                // For example, if disk 0 faulted and volume C spans disks 0 and 1 without failing
                // itself, C's FailureReason becomes disk 0's exception.
                foreach (var volume in SourceVolumes.Where(x => x.Metadata.Disks.Any(y => y.Number == disk.Metadata.Number)))
                {
                    if (_volumesStatus.ContainsKey(volume.Metadata.Name) && _volumesStatus[volume.Metadata.Name].FailureReason == null)
                    {
                        _volumesStatus[volume.Metadata.Name].FailureReason = disk.WorkerTaskCompletionSource.Task.Exception;
                    }
                }
            }

            return new AggregateException(exceptions);
        }



        /// <summary>
        /// Only keeps two callers from running Dispose(bool) at the same time. It does not stop a
        /// second call from disposing the carriers again.
        /// </summary>
        private readonly object _cleanupLock = new object();

        /// <summary>
        /// Clean up used when consumer finished with object.
        /// </summary>
        public void Dispose()
        {
            lock (_cleanupLock)
            {
                Dispose(true);
            }

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Gets the task of volume to track whether volume was processed successfully or failed.
        /// </summary>
        public virtual Task GetVolumeWorkerTask(IVolumeMetadata volumeMetadata)
        {
            // Metadata is compared with == on an interface type, which is reference equality, so
            // the caller must pass the same metadata instance that was given to AddVolume.
            if (_sourceVolumes == null || !_sourceVolumes.Exists(x => x.Metadata == volumeMetadata))
            {
                throw new ArgumentException(VolumeAndDisksWorkerLocalization.SpecVolumeHasntAddedToWorker);
            }
            // Single cannot find two matches: one metadata instance has one name, and AddVolume
            // rejects duplicate names.
            return _sourceVolumes.Single(x => x.Metadata == volumeMetadata).WorkerTaskCompletionSource.Task;
        }

        /// <summary>
        /// Gets the task of disk to track whether disk was processed successfully or failed.
        /// </summary>
        public virtual Task GetDiskWorkerTask(IDiskMetadata diskMetadata)
        {
            if (_sourceDisks == null || !_sourceDisks.Exists(x => x.Metadata == diskMetadata))
            {
                throw new ArgumentException(VolumeAndDisksWorkerLocalization.SpecDiskHasntAddedToWorker);
            }
            // Same reference match as for volumes. AddDisk rejects duplicate disk numbers, so at
            // most one carrier matches.
            return _sourceDisks.Single(x => x.Metadata == diskMetadata).WorkerTaskCompletionSource.Task;
        }

        /// <summary>
        /// Adds a volume to export its data
        /// </summary>
        /// <param name="volumeMetadata">
        /// Metadata of volume to read
        /// </param>
        public virtual void AddVolume(IVolumeMetadata volumeMetadata)
        {
            // Volume names must be unique because the status dictionary and duplicate checks are
            // keyed by name.
            if (_sourceVolumes.Any(x => x.Metadata.Name == volumeMetadata.Name))
            {
                throw new ArgumentException(VolumeAndDisksWorkerLocalization.VolumeWithTheSameNameAdded);
            }
            // The carrier is built by the subclass and is added to the list only after the factory
            // and setup succeed, so a throwing factory leaves the list unchanged.
            var sourceVolume = CreateSourceVolume(volumeMetadata);

            // The carrier is passed as the task's AsyncState, so code holding only the Task can
            // get back to its volume.
            sourceVolume.WorkerTaskCompletionSource = new TaskCompletionSource<object>(sourceVolume);
            sourceVolume.WorkerTaskCompletionSource.Task.IgnoreExceptions();

            _sourceVolumes.Add(sourceVolume);
        }

        protected abstract TSourceVolume CreateSourceVolume(IVolumeMetadata volumeMetadata);

        /// <summary>
        /// Adds a disk to export its data
        /// </summary>
        /// <param name="diskMetadata">
        /// Metadata of disk to read
        /// </param>
        public virtual void AddDisk(IDiskMetadata diskMetadata)
        {
            // Disk already added
            if (_sourceDisks.Any(x => x.Metadata.Number == diskMetadata.Number))
            {
                throw new ArgumentException(VolumeAndDisksWorkerLocalization.DiskWithTheSameNumberAdded);
            }

            // Disk numbers must be unique, since GetFaultExceptions maps disk faults to volumes by
            // number.
            var sourceDisk = CreateSourceDisk(diskMetadata);

            // The carrier becomes the task's AsyncState, as for volumes.
            sourceDisk.WorkerTaskCompletionSource = new TaskCompletionSource<object>(sourceDisk);
            sourceDisk.WorkerTaskCompletionSource.Task.IgnoreExceptions();

            _sourceDisks.Add(sourceDisk);
        }

        protected abstract TSourceDisk CreateSourceDisk(IDiskMetadata diskMetadata);

        /// <summary>
        /// Prepare for exactly one call of Start
        /// </summary>
        public virtual void Prepare()
        {          
            // Both lists must be non-empty. For example, two disks and no volumes throws here.
            if (!_sourceDisks.Any() || !_sourceVolumes.Any())
            {
                throw new InvalidOperationException(VolumeAndDisksWorkerLocalization.UnablePrepareWorkerWithoutSourceDiskAndVol);
            }
        }

        /// <summary>
        /// Main process function.
        /// Must be called at most once per single call of Prepare
        /// </summary>
        public virtual void Start()
        {
            if (_sourceVolumes == null || _sourceDisks == null)
            {
                throw new InvalidOperationException(VolumeAndDisksWorkerLocalization.PrepareMustBeCalledBeforeStart);
            }

            // A completed task, whether it succeeded, faulted or was cancelled, allows a new run.
            // Only a run still in progress is rejected.
            if (_workerTask != null  && _workerTask.IsCompleted == false)
            {
                throw new InvalidOperationException(VolumeAndDisksWorkerLocalization.WorkerTaskIsAlreadyRunning);
            }

            _logger.Debug("Starting worker task");

            // If the token is already cancelled, the new task ends cancelled without calling
            // RunWorker. Any exception from RunWorker faults _workerTask rather than reaching the
            // caller of Start.
            _workerTask = Task.Factory.StartNew(() =>
            {
                RunWorker();
            }, _cancellationToken);
        }

        protected abstract void RunWorker();

        protected virtual void ForEachSourceVolume(Action<TSourceVolume> action)
        {
            // Defaults: skip volumes whose task already completed, and record failures on the
            // volume instead of throwing.
            ForEachSourceVolume(action, false, false);
        }

        protected virtual void ForEachSourceVolume(Action<TSourceVolume> action, bool includeAll, bool throwIfException = false)
        {
            foreach (var sourceVolume in _sourceVolumes)
            {
                var cancellationToken = _cancellationToken;
                // Checked before each volume. A cancellation here leaves the remaining volumes'
                // tasks untouched.
                cancellationToken.ThrowIfCancellationRequested();

                // Act on volume only if corresponding task hasn't yet completed
                if (!includeAll && sourceVolume.WorkerTaskCompletionSource.Task.IsCompleted)
                {
                    continue;
                }
         
                try
                {                    
                    action(sourceVolume);
                }
                catch (OperationCanceledException cancelled)
                {
                    // Tells worker cancellation apart from a cancellation raised for another
                    // reason. The first marks the volume cancelled and ends the whole loop; the
                    // second faults only this volume and moves on.
                    cancellationToken = _cancellationToken;
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.DebugException(cancelled, "Build was canceled during an action on source volume '{0}'; the corresponding volume builder task will be marked as canceled", sourceVolume.Metadata.DisplayName);
                        sourceVolume.WorkerTaskCompletionSource.TrySetCanceled();
                        throw;
                    }
                    _logger.DebugException(cancelled, "An action on source volume '{0}' raised a cancellation exception; the corresponding disk builder task will be marked as faulted", sourceVolume.Metadata.DisplayName);
                    sourceVolume.WorkerTaskCompletionSource.TrySetException(cancelled);
                }
                catch (TimeoutException)
                {
                    // Timeouts end the loop and leave this volume's task as it was.
                    throw;
                }
                catch (Exception e)
                {
                    _logger.DebugException(e, "An action on source volume '{0}' raised an exception; the corresponding volume builder task will be marked as faulted", sourceVolume.Metadata.DisplayName);
                    // TrySetException is used because the task may already be completed, for
                    // example when the helper runs with includeAll.
                    sourceVolume.WorkerTaskCompletionSource.TrySetException(e);

                    if (throwIfException)
                    {
                        throw;
                    }
                    continue;
                }
            }
        }

        protected virtual void ParallelForEachSourceVolume(Action<TSourceVolume> action, bool includeAll, bool throwIfException = false, bool limitParallelism = false)
        {            
            // Single-disk volumes are grouped by their disk object. Each group runs serially
            // inside one parallel iteration, so volumes on the same disk never run at the same
            // time but different disks do. For example, C and D on disk 0 and E on disk 1 give two
            // parallel groups. A volume with no disks falls into neither list and is skipped.
            var groupedSourceVolumes = _sourceVolumes
                .Where(x => x.Metadata.Disks.Count == 1)
                .GroupBy(x => x.Metadata.Disks.Single()).ToList();
            // Volumes spanning several disks are kept out of the parallel pass and run one by one
            // after it.
            var restSourceVolumes = _sourceVolumes
                .Where(x => x.Metadata.Disks.Count > 1).ToList();

            _logger.Info("Going to process {0} volumes in parallel and {1} volumes in sync.", groupedSourceVolumes.Count, restSourceVolumes.Count);
            var po = new ParallelOptions();
            if (limitParallelism)
            {
                // Limits the run to one group at a time while keeping the same grouping and error
                // handling.
                po = new ParallelOptions { MaxDegreeOfParallelism = 1 };
            }
            // Exceptions that leave the body, including cancellation, timeouts and rethrown
            // failures, come back from Parallel.ForEach wrapped in an AggregateException. When
            // that happens, the multi-disk volumes below are not processed.
            Parallel.ForEach(groupedSourceVolumes, po, sourceVolumes =>
            {
                foreach (var sourceVolume in sourceVolumes)
                {
                    var cancellationToken = _cancellationToken;
                    cancellationToken.ThrowIfCancellationRequested();

                    // Act on volume only if corresponding task hasn't yet completed
                    if (!includeAll && sourceVolume.WorkerTaskCompletionSource.Task.IsCompleted)
                    {
                        continue;
                    }

                    try
                    {
                        action(sourceVolume);
                    }
                    catch (OperationCanceledException cancelled)
                    {                      
                        cancellationToken = _cancellationToken;
                        if (cancellationToken.IsCancellationRequested)
                        {
                            _logger.DebugException(cancelled, "Build was canceled during an action on source volume '{0}'; the corresponding volume builder task will be marked as canceled", sourceVolume.Metadata.DisplayName);
                            sourceVolume.WorkerTaskCompletionSource.TrySetCanceled();
                            throw;
                        }
                        _logger.DebugException(cancelled, "An action on source volume '{0}' raised a cancellation exception; the corresponding disk builder task will be marked as faulted", sourceVolume.Metadata.DisplayName);
                        sourceVolume.WorkerTaskCompletionSource.TrySetException(cancelled);
                    }
                    catch (TimeoutException)
                    {
                        throw;
                    }
                    catch (Exception e)
                    {
                        _logger.DebugException(e, "An action on source volume '{0}' raised an exception; the corresponding volume builder task will be marked as faulted", sourceVolume.Metadata.DisplayName);
                        sourceVolume.WorkerTaskCompletionSource.TrySetException(e);

                        if (throwIfException)
                        {
                            throw;
                        }
                        continue;
                    }
                }
            });

            // Starts only after every parallel group has finished.
            foreach (var sourceVolume in restSourceVolumes)
            {
                var cancellationToken = _cancellationToken;
                cancellationToken.ThrowIfCancellationRequested();

                // Act on volume only if corresponding task hasn't yet completed
                if (!includeAll && sourceVolume.WorkerTaskCompletionSource.Task.IsCompleted)
                {
                    continue;
                }

                try
                {
                    action(sourceVolume);
                }
                catch (OperationCanceledException cancelled)
                {
                    cancellationToken = _cancellationToken;
                    if (cancellationToken.IsCancellationRequested)
                    {
                        _logger.DebugException(cancelled, "Build was canceled during an action on source volume '{0}'; the corresponding volume builder task will be marked as canceled", sourceVolume.Metadata.DisplayName);
                        sourceVolume.WorkerTaskCompletionSource.TrySetCanceled();
                        throw;
                    }
                    _logger.DebugException(cancelled, "An action on source volume '{0}' raised a cancellation exception; the corresponding disk builder task will be marked as faulted", sourceVolume.Metadata.DisplayName);
                    sourceVolume.WorkerTaskCompletionSource.TrySetException(cancelled);
                }
                catch (TimeoutException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    _logger.DebugException(e, "An action on source volume '{0}' raised an exception; the corresponding volume builder task will be marked as faulted", sourceVolume.Metadata.DisplayName);
                    sourceVolume.WorkerTaskCompletionSource.TrySetException(e);

                    if (throwIfException)
                    {
                        throw;
                    }
                    continue;
                }
            }
        }

        protected virtual void ForEachSourceDisk(Action<TSourceDisk> action)
        {
            ForEachSourceDisk(action, false);
        }

        /// <summary>
        /// includeFaulted lets the action reach disks whose task already completed. Without it,
        /// those disks, and the volumes that depend on them, are not touched again.
        /// </summary>
        protected virtual void ForEachSourceDisk(Action<TSourceDisk> action, bool includeFaulted)
        {
            foreach (var sourceDisk in _sourceDisks)
            {
                var cancellationToken = _cancellationToken;
                cancellationToken.ThrowIfCancellationRequested();

                // If disk was faulted and thus disk task was already marked faulted,
                // faulted volumes shouldn't be approaching
                // Act on disk only if corresponding task hasn't yet completed
                // or includeFaulted is true
                if (!includeFaulted && sourceDisk.WorkerTaskCompletionSource.Task.IsCompleted)
                {
                    continue;
                }

                try
                {
                    action(sourceDisk);
                }
                catch (OperationCanceledException cancelled)
                {                   
                    // Worker cancellation is recognised here by the token carried in the
                    // exception, not by the token's IsCancellationRequested state as in the volume
                    // helpers.
                    if (cancelled.CancellationToken == _cancellationToken)
                    {
                        _logger.DebugException(cancelled, "Build was canceled during an action on source disk '{0}'; the corresponding disk builder task will be marked as canceled", sourceDisk.Metadata.Name);
                        sourceDisk.WorkerTaskCompletionSource.TrySetCanceled();
                        throw;
                    }
                    _logger.DebugException(cancelled, "An action on source disk '{0}' raised a cancellation exception; the corresponding disk builder task will be marked as faulted", sourceDisk.Metadata.Name);
                    sourceDisk.WorkerTaskCompletionSource.TrySetException(cancelled);
                }
                catch (TimeoutException)
                {
                    throw;
                }
                catch (Exception e)
                {
                    _logger.DebugException(e, "An action on source disk '{0}' raised an exception; the corresponding disk builder task will be marked as faulted", sourceDisk.Metadata.Name);
                    sourceDisk.WorkerTaskCompletionSource.TrySetException(e);
                    // Disk failures are never rethrown: the disk is faulted and the loop
                    // continues.
                    continue;
                }
            }
        }

        /// <summary>
        /// Dispose override that disposes all source volumes and disks.
        /// </summary>
        /// <param name="disposing">Bool to tell if calling from Dispose vs Finalise.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Disposes every carrier whatever the disposing flag is. The disk loop skips null
            // entries.
            if (_sourceVolumes != null)
            {
                foreach (var sourceVolume in _sourceVolumes)
                {
                    sourceVolume.Dispose();
                }
              
            }

            if (_sourceDisks != null)
            {
                foreach (var sourceDisk in _sourceDisks)
                {
                    if (sourceDisk != null)
                    {
                        sourceDisk.Dispose();
                    }
                }               
            }
        }
    }
}
