/*
 * Coordinates the rollbacks of one StartRollbackRequest on a background task and turns their
 * outcome into events. Start runs DoRunRollbackInternal. That method builds one IRollback per disk
 * and per volume through the factory, then hands them to the subclass's
 * DoExecuteRollbacksInternal. Two continuations follow: one raises RollbackFinished when that task
 * ran to completion, the other raises RollbackFailed in every other case. One
 * CancellationTokenSource is shared by the runner task and every rollback it creates, so Cancel
 * reaches all of them. Progress from each rollback is raised again from the runner, and
 * GetRollbackStatus reads a rollback's counters and state while it runs.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Implementation.HyperV.FileFilterDriver;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Win32Api;
using Replay.Localization.Base.Contracts;
using Replay.Logging;

namespace Replay.Agent.Implementation.Rollback
{
    public abstract class RollbackRunnerBase : IRollbackRunner, IDisposable
    {
        private readonly StartRollbackRequest _startRollbackRequest;
        private readonly IRollbackFactory _rollbackFactory;
        private readonly ITevoLibWrapper _tevoLibWrapper;
        private readonly IStorageService _storageService;
        private readonly ICommonMetadataService _commonMetadataService;
        private readonly IDriversService _driversService;
        private readonly ICoreCallbackConfigurationWriter _coreCallbackConfigurationWriter;
        private readonly VolumesCollection _allAgentVolumes;
        private readonly IWin32 _win32;
        private readonly bool _isRunningOnRecoveryConsoleInstance;
        private readonly IFileFilterDriverApi _fileFilterDriverApi;
        /// <summary>
        /// Filled on the runner task by DoCreateRollbacksInternal and read from other calls through
        /// GetRollbackStatus; Dispose sets it to null.
        /// </summary>
        private ConcurrentList<IRollback> _rollbacks;
        
        /// <summary>
        /// Its token goes to the runner task and to every rollback created, so one Cancel call
        /// reaches all of them.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();
        private Task _rollbackTask;
        /// <summary>
        /// For a given run exactly one of the two continuations runs, and the other ends Canceled.
        /// </summary>
        private Task _successContinuation;
        private Task _failureContinuation;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        protected RollbackRunnerBase(StartRollbackRequest startRollbackRequest, IRollbackFactory rollbackFactory,
            ITevoLibWrapper tevoLibWrapper, IStorageService storageService,
            ICommonMetadataService commonMetadataService,
            IDriversService driversService,
            ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            IWin32 win32, VolumesCollection allAgentVolumes, bool isRunningOnRecoveryConsoleInstance, IFileFilterDriverApi fileFilterDriverApi)
        {
            _startRollbackRequest = startRollbackRequest;
            _coreCallbackConfigurationWriter = coreCallbackConfigurationWriter;
            _commonMetadataService = commonMetadataService;
            _driversService = driversService;
            _rollbackFactory = rollbackFactory;
            _tevoLibWrapper = tevoLibWrapper;
            _storageService = storageService;
            _win32 = win32;
            _allAgentVolumes = allAgentVolumes;
            _rollbacks = new ConcurrentList<IRollback>();
            _isRunningOnRecoveryConsoleInstance = isRunningOnRecoveryConsoleInstance;
            // The three task fields stay null until Start, and IsInProgress and Wait depend on
            // that.
            _rollbackTask = null;
            _successContinuation = null;
            _failureContinuation = null;
            _fileFilterDriverApi = fileFilterDriverApi;

        }

        /// <summary>
        /// Raised by the failure continuation, with the runner as sender.
        /// </summary>
        public event EventHandler RollbackFailed;
        /// <summary>
        /// Raised with a null sender and carries the request's FixBootRequest.
        /// </summary>
        public event EventHandler RollbackFinished;
        /// <summary>
        /// Raised again for progress from any rollback, with the runner as sender and null
        /// arguments.
        /// </summary>
        public event EventHandler Progress;

        protected CancellationTokenSource CancellationTokenSource
        {
            get { return _cancellationTokenSource; }
        }

        /// <summary>
        /// Returns the same list instance, so subclasses see the rollbacks that
        /// DoCreateRollbacksInternal added.
        /// </summary>
        protected IList<IRollback> Rollbacks
        {
            get { return _rollbacks; }
        }

        protected StartRollbackRequest StartRollbackRequest
        {
            get { return _startRollbackRequest; }
        }

        protected ITevoLibWrapper TevoLibWrapper
        {
            get { return _tevoLibWrapper; }
        }

        protected IWin32 Win32
        {
            get { return _win32; }
        }

        protected ICommonMetadataService CommonMetadataService
        {
            get { return _commonMetadataService; }
        }

        protected IStorageService StorageService
        {
            get { return _storageService; }
        }

        protected ICoreCallbackConfigurationWriter CoreCallbackConfigurationWriter
        {
            get { return _coreCallbackConfigurationWriter; }
        }

        protected VolumesCollection AllAgentVolumes
        {
            get { return _allAgentVolumes; }
        }

        public void Start()
        {
            // If Cancel comes before the task starts, the token given to StartNew makes the task
            // end Canceled without running, which still leads to RollbackFailed.
            _rollbackTask = Task.Factory.StartNew(DoRunRollbackInternal, _cancellationTokenSource.Token);

            // Runs only when DoRunRollbackInternal returned normally.
            _successContinuation = _rollbackTask.ContinueWith(t =>
            {
                if (RollbackFinished != null)
                {
                     RollbackFinished(null, new RollbackEventArgs(){FixBootRequest = StartRollbackRequest.FixBootRequest});
                }
                
            }, TaskContinuationOptions.OnlyOnRanToCompletion);

            // Covers both Faulted and Canceled; for a Canceled task t.Exception is null, so no
            // exception reaches the logger in that case.
            _failureContinuation = _rollbackTask.ContinueWith(t =>
            {
                _logger.ErrorException(t.Exception, "rollback task failed");
                OnRollbackFailed(EventArgs.Empty);
            }, TaskContinuationOptions.NotOnRanToCompletion);
        }

        /// <summary>
        /// Only signals the shared token; nothing here waits for the rollbacks to stop.
        /// </summary>
        public void Cancel()
        {
            _cancellationTokenSource.Cancel();
        }

        public void Wait()
        {
            // Exactly one continuation runs and the other is cancelled, so each is waited for on
            // its own with WaitAny, which does not throw for the cancelled one.
            if ((_successContinuation != null) && (_failureContinuation != null))
            {
                Task.WaitAny(_successContinuation);
                Task.WaitAny(_failureContinuation);
            }
            else if (_rollbackTask != null)
            {
                // Before Start all three task fields are null, and Wait returns at once.
                _rollbackTask.Wait();
            }
        }

        /// <summary>
        /// Any status that is not final counts as in progress, so Created, WaitingToRun, Running
        /// and the waiting states return true; a null task returns false.
        /// </summary>
        public static bool IsTaskInProgress(Task task)
        {
            return (task != null) && (task.Status != TaskStatus.Canceled) &&
                (task.Status != TaskStatus.Faulted) && (task.Status != TaskStatus.RanToCompletion);
        }

        /// <summary>
        /// True from Start until the runner task and the continuation that fires have finished; the
        /// continuation that does not fire ends Canceled and stops counting.
        /// </summary>
        public bool IsInProgress()
        {
            return IsTaskInProgress(_rollbackTask) || 
                   IsTaskInProgress(_successContinuation) || 
                   IsTaskInProgress(_failureContinuation);
        }

        public RollbackStatus GetRollbackStatus(VolumeName volume)
        {
            // Passes null for the disk, so only rollbacks with a volume specification are
            // searched.
            return GetRollbackStatusInternal(volume, null);
        }

        public RollbackStatus GetRollbackStatus(DiskName diskName)
        {
            return GetRollbackStatusInternal(null, diskName);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called on the runner task after all rollbacks are created; each subclass decides how to
        /// start them and wait for them.
        /// </summary>
        protected abstract void DoExecuteRollbacksInternal();

        /// <summary>
        /// Disks are created before volumes, so Rollbacks lists disk rollbacks first. When creating
        /// one rollback fails, the failure is logged and that specification is dropped while the
        /// others proceed; a run with no rollbacks still goes on to DoExecuteRollbacksInternal.
        /// </summary>
        protected virtual void DoCreateRollbacksInternal()
        {
            foreach (DiskRollbackSpecification diskRollbackSpecification in _startRollbackRequest.Disks)
            {
                try
                {
                    IRollback rollback = _rollbackFactory.CreateDiskRollback(diskRollbackSpecification,
                                                                             _tevoLibWrapper,
                                                                             _storageService,
                                                                             _coreCallbackConfigurationWriter,
                                                                             _commonMetadataService,
                                                                             _driversService,
                                                                             _win32, _allAgentVolumes,
                                                                             _startRollbackRequest.
                                                                                 ReplayEngineIpv4Address,
                                                                             _startRollbackRequest.
                                                                                 ReplayEnginePort,
                                                                             _startRollbackRequest.
                                                                                 SecurityProvider,
                                                                             _startRollbackRequest.Domain,
                                                                             _startRollbackRequest.UserName,
                                                                             _startRollbackRequest.Password,
                                                                             _isRunningOnRecoveryConsoleInstance,
                                                                             _cancellationTokenSource.Token,
                                                                             _startRollbackRequest.NetworkTimeout);

                    // The handler is attached before the rollback is added and before any subclass
                    // starts it, so no progress report is missed.
                    rollback.Progress += OnRollbackProgress;
                    _rollbacks.Add(rollback);
                }
                catch (Exception exception)
                {
                    _logger.ErrorException(exception,
                                           SafeFormatter.Format(CultureInfo.InvariantCulture,
                                                                "Cannot start rollback for disk {0}",
                                                                diskRollbackSpecification.DiskName.GuidName));
                }
            }

            foreach (VolumeRollbackSpecification volumeRollbackSpecification in _startRollbackRequest.Volumes)
            {
                try
                {
                    IRollback rollback = _rollbackFactory.Create(volumeRollbackSpecification,
                                                                 _tevoLibWrapper,
                                                                 _storageService,
                                                                 _coreCallbackConfigurationWriter,
                                                                 _commonMetadataService,
                                                                 _driversService,
                                                                 _win32, _allAgentVolumes,
                                                                 _startRollbackRequest.
                                                                     ReplayEngineIpv4Address,
                                                                 _startRollbackRequest.ReplayEnginePort,
                                                                 _startRollbackRequest.SecurityProvider,
                                                                 _startRollbackRequest.Domain,
                                                                 _startRollbackRequest.UserName,
                                                                 _startRollbackRequest.Password,
                                                                 _cancellationTokenSource.Token,
                                                                 _startRollbackRequest.NetworkTimeout,
                                                                 _fileFilterDriverApi);

                    rollback.Progress += OnRollbackProgress;
                    _rollbacks.Add(rollback);
                }
                catch (Exception exception)
                {
                    _logger.ErrorException(exception,
                                           SafeFormatter.Format(CultureInfo.InvariantCulture,
                                                                "Cannot start rollback for volume {0}",
                                                                volumeRollbackSpecification.VolumeName));
                }
            }
        }

        protected void OnRollbackFailed(EventArgs e)
        {
            if (RollbackFailed != null)
            {
                RollbackFailed(this, e);
            }
        }

        protected void OnRollbackProgress(object sender, EventArgs eventArgs)
        {
            if (Progress != null)
            {
                Progress(this, null);
            }
        }

        /// <summary>
        /// Each rollback is waited on before it is disposed, so its task is not disposed while
        /// running. Fields are set to null, so a repeated Dispose skips objects already released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_rollbacks != null)
                {
                    foreach (IRollback rollback in _rollbacks)
                    {
                        rollback.Wait();
                        rollback.Dispose();
                    }

                    _rollbacks.Dispose();
                    _rollbacks = null;
                }

                if (_cancellationTokenSource != null)
                {
                    _cancellationTokenSource.Dispose();
                    _cancellationTokenSource = null;
                }

                if (_rollbackTask != null)
                {
                    _rollbackTask.Dispose();
                    _rollbackTask = null;
                }
                if (_successContinuation != null)
                {
                    _successContinuation.Dispose();
                    _successContinuation = null;
                }
                if (_failureContinuation != null)
                {
                    _failureContinuation.Dispose();
                    _failureContinuation = null;
                }
            }
        }

        /// <summary>
        /// Runs on the runner task; whether DoExecuteRollbacksInternal returns or throws decides
        /// which continuation fires.
        /// </summary>
        private void DoRunRollbackInternal()
        {
            DoCreateRollbacksInternal();
            DoExecuteRollbacksInternal();
        }

        /// <summary>
        /// SingleOrDefault returns null when no rollback matches, and the caller receives that
        /// null. It throws InvalidOperationException when two rollbacks match the same volume or
        /// disk.
        /// </summary>
        private RollbackStatus GetRollbackStatusInternal(VolumeName volume, DiskName diskName)
        {
            IRollback rollback ;

            if (volume != null)
            {
                rollback =
                    _rollbacks.SingleOrDefault(
                        x =>
                        (x.VolumeRollbackSpecification != null) &&
                        (x.VolumeRollbackSpecification.VolumeName == volume));
            }
            else
            {
                rollback =
                    _rollbacks.SingleOrDefault(
                        x => (x.DiskRollbackSpecification != null) && (x.DiskRollbackSpecification.DiskName == diskName));
            }

            if (rollback == null)
            {
                return null;
            }

            // Takes a snapshot of values that the rollback's progress callback keeps overwriting,
            // so a later call can return different byte counts.
            return new RollbackStatus
            {
                BytesRestoredSoFar = rollback.BytesRestoredSoFar,
                FailureReason = rollback.FailureReason,
                RollbackState = rollback.State,
                RollbackType = rollback.Type,
                TotalBytesToRestore = rollback.TotalBytesToRestore,
                Volume = volume,
                DiskName = diskName
            };
        }
    }
}
