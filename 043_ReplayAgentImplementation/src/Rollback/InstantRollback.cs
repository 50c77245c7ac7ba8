/*
 * Runs an instant rollback of one volume on a background task by calling the native restore
 * library through TevoLibWrapper and taking progress back through a callback. Start launches
 * DoRollbackInternal. That method builds the restore flags and, when the volume is a cluster
 * shared volume, holds the CSV configuration lock around StartRestoreVolumeInstant. It then runs
 * the post-restore steps and sets State. While the native call runs, OnRollbackProgress receives a
 * pointer to a progress structure, updates the byte counters, follows replay volume renames and
 * turns a cancellation request into a cancel return code. Cancellations and general exceptions are
 * recorded in State and FailureReason instead of leaving the task, and library errors go to
 * HandleTevoLibException.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Drivers;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Implementation.HyperV.FileFilterDriver;
using Replay.Common.Contracts.CoreCallback;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Contracts.TevoLib;
using Replay.Common.Contracts.Win32Api;
using Replay.Common.Constants;
using Replay.Logging;
using JetBrains.Annotations;

namespace Replay.Agent.Implementation.Rollback
{
    public class InstantRollback : RollbackBase
    {
        /// <summary>
        /// Handed to the native restore as whole seconds; the cast in DoRollbackInternal drops the
        /// fraction.
        /// </summary>
        private readonly TimeSpan _networkTimeout;
        /// <summary>
        /// Assigned only by Start, so RollbackTask returns null until then, and Wait requires Start
        /// to have run first.
        /// </summary>
        private Task _rollbackTask;

        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

        /// <summary>
        /// Only the network timeout is kept here; every other dependency and credential goes to
        /// RollbackBase, which exposes them through properties such as TevoLibWrapper,
        /// CancellationToken and VolumeRollbackSpecification.
        /// </summary>
        public InstantRollback([NotNull] VolumeRollbackSpecification volumeRollbackSpecification,
            [NotNull] ITevoLibWrapper tevoLibWrapper, [NotNull] IStorageService storageService,
            [NotNull] ICoreCallbackConfigurationWriter coreCallbackConfigurationWriter,
            [NotNull] ICommonMetadataService commonMetadataService,
            [NotNull] IDriversService driversService,
            [NotNull] IWin32 win32, [NotNull] IEnumerable<Volume> allAgentVolumes,
            uint replayEngineIpv4Address, uint replayEnginePort, [CanBeNull] string securityProvider,
            [CanBeNull] string domain, [CanBeNull] string userName, [CanBeNull] string password,
            CancellationToken cancellationToken, TimeSpan networkTimeout, [NotNull] IFileFilterDriverApi fileFilterDriverApi)
            : base(volumeRollbackSpecification, null, tevoLibWrapper, storageService, coreCallbackConfigurationWriter,
                commonMetadataService, driversService, win32, allAgentVolumes, replayEngineIpv4Address, replayEnginePort,
                securityProvider, domain, userName, password, cancellationToken, fileFilterDriverApi)
        {
            _networkTimeout = networkTimeout;
        }

        /// <summary>
        /// Raised from OnRollbackProgress each time the native library reports progress, always
        /// with null event arguments; subscribers read the byte counters from the rollback itself.
        /// </summary>
        public override event EventHandler Progress;

        public override RollbackType Type
        {
            get { return RollbackType.Instant; }
        }

        public override Task RollbackTask
        {
            get { return _rollbackTask; }
        }

        public override void Start()
        {
            // The token is given to StartNew, so a cancellation that arrives before the task is
            // scheduled leaves it Canceled without running DoRollbackInternal; the lambda passes
            // no storage metadata, so that optional parameter is null.
            _rollbackTask = Task.Factory.StartNew(() => DoRollbackInternal(), CancellationToken);
        }

        public override void Wait()
        {
            // Blocks until the rollback task ends; the outcome is read afterwards from State and
            // FailureReason.
            _rollbackTask.Wait();
        }

        /// <summary>
        /// Only the task is released here, and the field is set to null so a second call finds
        /// nothing to dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_rollbackTask != null)
                {
                    _rollbackTask.Dispose();
                    _rollbackTask = null;
                }
            }
        }

        protected override void DoRollbackInternal(IStorageMetadata storageMetadata = null)
        {
            // Native code calls back into OnRollbackProgress through this delegate while
            // StartRestoreVolumeInstant runs.
            var restoreVolumeCallback = new RestoreVolumeCallback(OnRollbackProgress);

            // The handle keeps the delegate reachable for the garbage collector while native code
            // may hold a pointer to it; the outer finally frees it on every exit path.
            var restoreVolumeCallbackHandle = GCHandle.Alloc(restoreVolumeCallback);
            // used in finally -- must be initialized here
            bool isCsvRollback = IsCsvRollback();

            try
            {
                State = RollbackState.Running;

                // Fails before any lock is taken when the specification does not allow instant
                // rollback; the general catch below records this as Failed.
                if (!VolumeRollbackSpecification.EnableInstant)
                {
                    throw new InvalidOperationException(RollbackLocalization.InstantRollbackClassSupportException);
                }

                uint flags = (uint)VolumeRollbackSpecification.Flags;

                CheckReadOnlyVolume(storageMetadata);

                // Example: with no specification flags and a volume that
                // NeedReassignDriverVolumeId reports as already present, flags becomes
                // ReassignDriverVolumeId.
                if (NeedReassignDriverVolumeId())
                {
                    flags |= (uint)RollbackFlags.ReassignDriverVolumeId;
                    _logger.Debug("Volume already exists. New Tevo Id will be assigned for volume: {0}", VolumeRollbackSpecification.ImageFile);
                }

                // NoLogging is added only when a new driver volume id is assigned and logging is
                // off; continuing the example, flags becomes ReassignDriverVolumeId | NoLogging,
                // which later causes SetPreviousEpoch to be skipped.
                if (!IsLoggingEnabled(storageMetadata) && (flags & (uint)RollbackFlags.ReassignDriverVolumeId)!=0)
                {
                    flags |= (uint)RollbackFlags.NoLogging;
                }

                // For cluster shared volumes the CSV configuration stays locked for the whole
                // native restore; the inner finally unlocks it even when the restore throws or is
                // cancelled.
                if (isCsvRollback)
                {
                    TevoLibWrapper.LockCsvConfiguration();
                }

                try
                {
                    LogVolumeInformation(storageMetadata, VolumeRollbackSpecification.VolumeName, "Before rollback:\n{0}");

                    // The password is left out of this log entry, although the other connection
                    // details are written.
                    _logger.Debug("Starting instant rollback for volume '{0}' replay engine IP address '{1}' port '{2}' image file '{3}' epoch '{4}' start epoch '{5}' flags '{6}' new epoch '{7}' security provider '{8}' domain '{9}', user name '{10}'",
                                   VolumeRollbackSpecification.VolumeName.GuidName,
                                   ReplayEngineIpv4Address,
                                   ReplayEnginePort,
                                   VolumeRollbackSpecification.ImageFile,
                                   VolumeRollbackSpecification.Epoch,
                                   VolumeRollbackSpecification.StartEpoch,
                                   (RollbackFlags)(int)flags,
                                   VolumeRollbackSpecification.NewEpoch,
                                   SecurityProvider,
                                   Domain,
                                   UserName);


                    RestoreVolumeCallback callback = restoreVolumeCallback;



                    string restoredReplayVolume;

                    // Blocks until the native restore ends and calls OnRollbackProgress along the
                    // way. The timeout is truncated to whole seconds, so 90.7 seconds becomes 90,
                    // and the port is narrowed to 16 bits.
                    TevoLibWrapper.StartRestoreVolumeInstant(VolumeRollbackSpecification.VolumeName.GuidName,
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
                                                             callback,
                                                             (uint) _networkTimeout.TotalSeconds,
                                                             out restoredReplayVolume);


                    // The name returned here overrides any name OnRollbackProgress set during the
                    // call.
                    RestoredReplayVolume = restoredReplayVolume;

                    // A cancellation seen during or after the native call becomes an exception
                    // here, so the catch below records Canceled and every later step is skipped,
                    // including leaving CSV redirected mode.
                    if (CancellationToken.IsCancellationRequested)
                    {
                        throw new OperationCanceledException(CancellationToken);
                    }

                    if (isCsvRollback)
                    {
                        // Redirected mode is switched off only after a restore that was not
                        // cancelled.
                        TevoLibWrapper.CsvSetRedirectedMode(VolumeRollbackSpecification.VolumeName.GuidName, false);
                    }
                }
                finally
                {
                    if (isCsvRollback)
                    {
                        TevoLibWrapper.UnlockCsvConfiguration();
                    }
                }

                // Skipped when NoLogging was added to the flags above.
                if ((flags & (uint)RollbackFlags.NoLogging) == 0)
                {
                    TevoLibWrapper.SetPreviousEpoch(VolumeRollbackSpecification.VolumeName.GuidName, VolumeRollbackSpecification.Epoch);
                }

                TryPostprocessBootVolume();

                TryRemoveRedundantVssFiles();

                LogVolumeInformation(storageMetadata, VolumeRollbackSpecification.VolumeName, "After rollback:\n{0}");

                // Finished is set only after every post-restore step has returned without
                // throwing.
                State = RollbackState.Finished;

                _logger.Debug("Rollback for volume '{0}' has been finished successfully", VolumeRollbackSpecification.VolumeName.GuidName);
            }
            catch (OperationCanceledException exception)
            {
                // Covers both the explicit throw above and cancellations raised from inside the
                // called code.
                State = RollbackState.Canceled;
                FailureReason = exception;
                _logger.ErrorException(FailureReason, "Rollback for volume '{0}' has been canceled", VolumeRollbackSpecification.VolumeName.GuidName);
            }
            catch (TevoLibraryErrorException exception)
            {
                HandleTevoLibException(exception);
            }
            catch (Exception exception)
            {
                State = RollbackState.Failed;
                FailureReason = exception;
                _logger.ErrorException(FailureReason, "Rollback for volume '{0}' has failed", VolumeRollbackSpecification.VolumeName.GuidName);
            }
            finally
            {
                restoreVolumeCallbackHandle.Free();
            }
        }

        /// <summary>
        /// Native code calls this with a pointer to a RestoreVolumeProgressParameters structure,
        /// which is first copied into a managed value so later reads do not touch native memory.
        /// The return value tells the native restore whether to go on: Success, or Cancelled once
        /// cancellation was requested.
        /// </summary>
        private unsafe int OnRollbackProgress(IntPtr eventArgs)
        {
            var restoreVolumeProgressParameters = (RestoreVolumeProgressParameters)Marshal.PtrToStructure(eventArgs, typeof(RestoreVolumeProgressParameters));

            _logger.Trace("Progress for volume '{0}' total bytes to restore '{1}' bytes restored so far '{2}'", VolumeRollbackSpecification.VolumeName, restoreVolumeProgressParameters.TotalBytesToRestore, restoreVolumeProgressParameters.BytesRestoredSoFar);
            int retVal = (int)ErrorCode.Success;
            // The counters are overwritten on each call, not added to; the runner's
            // GetRollbackStatus reads them.
            TotalBytesToRestore = (ulong)restoreVolumeProgressParameters.TotalBytesToRestore;
            BytesRestoredSoFar = (ulong)restoreVolumeProgressParameters.BytesRestoredSoFar;

            // A zero length means this report carries no volume name, so the current name is kept.
            if (restoreVolumeProgressParameters.RestoreVolumeNameLength != 0)
            {
                fixed (byte* volumeNamePointer = restoreVolumeProgressParameters.RestoreVolumeName)
                {
                    _logger.Trace("Set replay volume name before");
                    // The length is passed as a byte count and decoded as UTF-16, so a length of 8
                    // yields a 4-character name.
                    string volumeName = System.Text.Encoding.Unicode.GetString(volumeNamePointer, (int)restoreVolumeProgressParameters.RestoreVolumeNameLength);

                    if (volumeName == null)
                    {
                        _logger.Trace("Receive replay volume name as null");
                    }
                    else
                    {
                        // The comparison ignores case, so a name that differs only in letter case
                        // does not count as a change.
                        if (string.Compare(RestoredReplayVolume, volumeName, StringComparison.OrdinalIgnoreCase) != 0)
                        {
                            RestoredReplayVolume = volumeName;
                            _logger.Debug("Change replay volume name to '{0}'. Caused by network retry reconnection (new replay volume was created).", RestoredReplayVolume);
                        }
                    }
                };
            }

            if (Progress != null)
            {
                Progress(this, null);
            }

            // State and FailureReason are set here already, and the cancellation check in
            // DoRollbackInternal after the native call records Canceled again through its catch.
            if (CancellationToken.IsCancellationRequested)
            {
                _logger.Debug("Aborting rollback for volume '{0}'", VolumeRollbackSpecification.VolumeName.GuidName);

                State = RollbackState.Canceled;
                FailureReason = new OperationCanceledException(CancellationToken);

                retVal = (int)ErrorCode.Cancelled;
            }

            return retVal;
        }
    }
}
