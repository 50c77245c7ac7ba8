/*
 * Coordinates one rollback run at a time on the agent: a request is checked by probing the replay
 * engine with the request's credentials, then a runner built by a factory from the request and the
 * agent's current volume summary is started. The current runner and the request that created it
 * are kept together, and status queries walk the request's volumes and disks, asking the runner
 * for each one's state and merging the results into one status with combined failure messages.
 * Runner failure and completion are relayed through this class's own events. Starting again
 * disposes the previous runner, and so does disposing the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Replay.Agent.Contracts.Metadata;
using Replay.Agent.Contracts.Rollback;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.ReplayEngine;
using Replay.Common.Contracts.Rollback;
using Replay.Common.Contracts.TevoLib;
using Replay.Localization.Base.Contracts;
using Replay.Logging;
using WCFClientBase;

namespace Replay.Agent.Implementation.Rollback
{
   /// <summary>
   /// Provides capabilities of rolling back volumes.
   /// </summary>
   public class RollbackService : IRollbackService
   {
      #region Fields

      private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
      
      /// <summary>
      /// Builds the runner for each request from the request and the volumes in the current
      /// metadata summary.
      /// </summary>
      private readonly IRollbackRunnerFactory _rollbackRunnerFactory;
      private readonly IPartitioner _partitioner;
      private readonly IAgentMetadataService _agentMetadataService;
      private readonly ITevoLibWrapper _tevoLibWrapper;
      
      /// <summary>
      /// Set together with _startRollbackRequest in StartRollback and cleared together in Reset.
      /// Code that reads the request's Volumes or Disks only does so after checking that this is
      /// non-null.
      /// </summary>
      private IRollbackRunner _rollbackRunner;
      private StartRollbackRequest _startRollbackRequest;

      #endregion

      #region Constructors

      public RollbackService(
         IRollbackRunnerFactory rollbackRunnerFactory, 
         IPartitioner partitioner,
         IAgentMetadataService agentMetadataService,
         ITevoLibWrapper tevoLibWrapper)
      {
         _rollbackRunnerFactory = rollbackRunnerFactory;
         _partitioner = partitioner;
         _agentMetadataService = agentMetadataService;
         _tevoLibWrapper = tevoLibWrapper;
      }

      #endregion

      #region Properties

      public event EventHandler RollbackFinished;
      public event EventHandler RollbackFailed;

      public bool IsRollbackInProgress
      {
         get
         {
            // Counts as in progress if the runner itself says so, or if any requested volume or
            // disk still reports Running. Volumes are checked first and disks only when no volume
            // is running. With no runner it is false.
            bool isRollbackInProgress = false;
            if (_rollbackRunner != null)
            {
               if (_rollbackRunner.IsInProgress())
               {
                  isRollbackInProgress = true;
               }
               else
               {
                  foreach (var volumeToRollback in _startRollbackRequest.Volumes)
                  {
                     var volumeRollbackStatus = _rollbackRunner.GetRollbackStatus(volumeToRollback.VolumeName);
                     if (volumeRollbackStatus != null && volumeRollbackStatus.RollbackState == RollbackState.Running)
                     {
                        isRollbackInProgress = true;
                        break;
                     }
                  }

                  if (!isRollbackInProgress)
                  {
                     foreach (DiskRollbackSpecification diskRollbackSpecification in _startRollbackRequest.Disks)
                     {
                        RollbackStatus rollbackStatus = _rollbackRunner.GetRollbackStatus(diskRollbackSpecification.DiskName);
                        if (rollbackStatus != null && rollbackStatus.RollbackState == RollbackState.Running)
                        {
                           isRollbackInProgress = true;
                           break;
                        }
                     }
                  }
               }
            }
            return isRollbackInProgress;
         }
      }

      public bool IsInstantRollback
      {
         // False when no rollback has been started yet or after Dispose, because the runner is
         // then null.
         get { return _rollbackRunner is InstantRollbackRunner; }
      }

      protected ITevoLibWrapper TevoLibWrapper
      {
         get { return _tevoLibWrapper; }
      }

      #endregion

      #region Public methods

      public void StartRollback(StartRollbackRequest startRollbackRequest)
      {
         // Can't start if running
         if (IsRollbackInProgress)
         {
            throw new OperationAlreadyRunningException(RollbackLocalization.RollbackAlreadyRunningException);
         }

         // Validate that rollback can start, before resetting _RollbackRunner
         ValidateRollbackStart(startRollbackRequest);

         // Clear old and set uo new _RollbackRunner
         Reset();

         _startRollbackRequest = startRollbackRequest;

         // The runner gets every volume known to the agent's metadata, not only the ones named in
         // the request.
         VolumesCollection allVolumes = _agentMetadataService.GetCurrentSummary(new Common.Contracts.Metadata.MetadataCredentials()).Volumes;
         _rollbackRunner = _rollbackRunnerFactory.Create(_startRollbackRequest, allVolumes);
         // Handlers are attached before Start so they are in place before the runner starts work.
         AttachRollbackEvents(_rollbackRunner, _startRollbackRequest);
         _rollbackRunner.Start();
      }

      public Replay.Agent.Contracts.Rollback.RollbackStatus GetRollbackStatus()
      {
         Replay.Agent.Contracts.Rollback.RollbackStatus rollbackStatus = new Replay.Agent.Contracts.Rollback.RollbackStatus();

         if (_rollbackRunner != null)
         {
            List<Exception> failureReasons = new List<Exception>();

            // Volume entries are filled before disk entries, so combined failure messages list
            // volume failures first.
            FillVolumeRollbackStatuses(rollbackStatus, failureReasons);
            FillDiskRollbackStatuses(rollbackStatus, failureReasons);

            // Because && binds tighter than ||, either group can make the whole rollback finished.
            // For example, two finished volumes and one running disk give IsFinished true, and
            // IsRunning is also true. Empty groups never count as finished.
            rollbackStatus.IsFinished =
               rollbackStatus.VolumeStatuses.Count > 0 && rollbackStatus.VolumeStatuses.All(x => x.IsFinished) ||
               (rollbackStatus.DiskStatuses.Count > 0 && rollbackStatus.DiskStatuses.All(x => x.IsFinished));

            rollbackStatus.IsRunning =
               rollbackStatus.VolumeStatuses.Any(x => x.IsRunning) ||
               rollbackStatus.DiskStatuses.Any(x => x.IsRunning);

            //in case all child statuses report finished while the runner is still in progress
            if (rollbackStatus.IsFinished && _rollbackRunner.IsInProgress())
            {
               if (rollbackStatus.VolumeStatuses.Count > 0)
               {
                  rollbackStatus.VolumeStatuses[rollbackStatus.VolumeStatuses.Count - 1].IsFinished = false;
                  rollbackStatus.VolumeStatuses[rollbackStatus.VolumeStatuses.Count - 1].IsRunning = true;
               }
               else if (rollbackStatus.DiskStatuses.Count > 0)
               {
                  rollbackStatus.DiskStatuses[rollbackStatus.DiskStatuses.Count - 1].IsFinished = false;
                  rollbackStatus.DiskStatuses[rollbackStatus.DiskStatuses.Count - 1].IsRunning = true;
               }

               rollbackStatus.IsFinished = false;
               rollbackStatus.IsRunning = true;
            }

            if (failureReasons.Any())
            {
               // Messages are joined with a newline after each one, so failures "A" and "B" give
               // "A\nB\n". This single combined error is in addition to the per-entry errors.
               string failureReason = "";
               foreach (var exception in failureReasons)
                  failureReason += exception.Message + "\n";
               rollbackStatus.FailureReason = new ServerError(new ApplicationException(failureReason));
            }
         }

         // With no runner this is an empty status with both flags left at their defaults.
         return rollbackStatus;
      }

      /// <summary>
      /// Automatically partition disks according to mapping rules from the request.
      /// </summary>
      /// <param name="request">The request configuring mapping rules.</param>
      /// <returns>Partitioning response, which is returned to the caller.</returns>
      public PartitionResponse AutoPartitionDisks(PartitionRequest request)
      {
         // Runs independently of any rollback state kept by this service.
         return _partitioner.ExecutePartitioning(request);
      }

      public void CancelRollback()
      {
         // Nothing happens when no rollback has been started. The runner is not cleared here, so
         // its status can still be read after cancelling.
         if (_rollbackRunner != null)
            _rollbackRunner.Cancel();
      }

      public void Dispose()
      {
         Dispose(true);
         // Reset does the actual cleanup. Finalization is suppressed because the object has
         // already been cleaned up.
         GC.SuppressFinalize(this);
      }

      #endregion

      #region Protected

      protected void ValidateRollbackStart(StartRollbackRequest startRollbackRequest)
      {
         try
         {
            ReplayEngineIsAvailableOnSpecifiedAddress(startRollbackRequest.ReplayEngineIpv4Address, startRollbackRequest.ReplayEnginePort, startRollbackRequest.SecurityProvider, startRollbackRequest.Domain, startRollbackRequest.UserName, startRollbackRequest.Password);
         }
         catch (Common.Contracts.ReplayEngine.ReplayEngineAuthenticationException exception)
         {
            // GetBaseException returns the innermost exception. Only a socket failure at that
            // level is turned into an "unreachable" error that names the address and port. Other
            // authentication failures are rethrown unchanged, with their stack trace kept.
            SocketException socketException = exception.GetBaseException() as SocketException;

            if (socketException != null)
               throw new ReplayEngineUnavailableException(SafeFormatter.Format(RollbackLocalization.Culture,
                                                                               RollbackLocalization.TheCoreIsUnreachableVia,
                                                                               new IPAddress(startRollbackRequest.ReplayEngineIpv4Address),
                                                                               startRollbackRequest.ReplayEnginePort),
                                                          exception);
            throw;
         }
      }

      protected void AttachRollbackEvents(IRollbackRunner rollbackRunner, StartRollbackRequest startRollbackRequest)
      {
         // The handler returns straight away and does its work on a background task.
         // RollbackFailed is raised first, and only then is the engine checked again. Any error
         // from that check is only logged, so it never reaches the runner or the subscribers.
         rollbackRunner.RollbackFailed += (sender, args) => Task.Factory.StartNew(() =>
         {
            _logger.Debug("Rollback failed. Trying verify replay engine availability...");

            if (RollbackFailed != null)
            {
               RollbackFailed(null, null);
            }

            try
            {
               ReplayEngineIsAvailableOnSpecifiedAddress(startRollbackRequest.ReplayEngineIpv4Address, startRollbackRequest.ReplayEnginePort, startRollbackRequest.SecurityProvider, startRollbackRequest.Domain, startRollbackRequest.UserName, startRollbackRequest.Password);
            }
            catch (Exception e)
            {
               _logger.ErrorException(e, "Could not verify replay engine availability.");
            }
         });

         // Subscribe to a new object to avoid confusion with inner event invokers.
         rollbackRunner.RollbackFinished += (sender, args) =>
         {
            // The delegate is copied to a local variable so an unsubscribe between the null check
            // and the call cannot cause a null invocation. The runner's sender and args are passed
            // through unchanged.
            EventHandler handler = RollbackFinished;
            if (handler != null)
            {
               handler(sender, args);
            }
         };
      }
      #endregion

      #region Private

      /// <summary>
      /// Disposes the runner and drops both it and the request, so later status queries return an
      /// empty status and IsRollbackInProgress is false.
      /// </summary>
      private void Reset()
      {
         if (_rollbackRunner != null)
         {
            _rollbackRunner.Dispose();
            _rollbackRunner = null;
         }

         _startRollbackRequest = null;
      }

      private void Dispose(bool disposing)
      {
         // Managed cleanup runs only when called from Dispose. A false argument does nothing.
         if (disposing)
         {
            Reset();
         }
      }

      /// <summary>
      /// Throw an exception in case pair IP-port is not valid.
      /// </summary>
      private void ReplayEngineIsAvailableOnSpecifiedAddress(uint replayEngineIpv4Address, uint replayEnginePort, string securityProvider, string domain, string userName, string password)
      {
         // Logs every connection parameter except the password.
         _logger.Debug("Verifying replay engine is accessible via IP address '{0}' port '{1}' security provider '{2}' domain '{3}', user name '{4}'",
            replayEngineIpv4Address, replayEnginePort, securityProvider, domain, userName);

         // The cast keeps only the low 16 bits of the port, so a typical value such as 8006 passes
         // through unchanged. Any exception from the check propagates to the caller.
         TevoLibWrapper.VerifyReplayEngineIsAccessible(replayEngineIpv4Address, (ushort)replayEnginePort, securityProvider, domain, userName, password);
      }

      private void FillVolumeRollbackStatuses(Replay.Agent.Contracts.Rollback.RollbackStatus rollbackStatus, List<Exception> failureReasons)
      {
         foreach (var volumeRollbackSpecification in _startRollbackRequest.Volumes)
         {
            // Statuses are looked up by the volume name from the request. A volume the runner has
            // no status for yet is left out, so the result can have fewer entries than the
            // request.
            var volumeRollbackStatus = _rollbackRunner.GetRollbackStatus(volumeRollbackSpecification.VolumeName);
            if (volumeRollbackStatus == null)
            {
               _logger.Debug("No rollback status for volume '{0}'; skipping that volume", volumeRollbackSpecification.VolumeName);
               continue;
            }

            VolumeRollbackStatusCollection volumeStatuses = rollbackStatus.VolumeStatuses;
            // The volume comes from the runner's status and the source volume name from the
            // request. A failure is reported both here, wrapped per volume, and in the combined
            // list.
            VolumeRollbackStatus status = new VolumeRollbackStatus
            {
               BytesRestoredSoFar = volumeRollbackStatus.BytesRestoredSoFar,
               FailureReason = volumeRollbackStatus.FailureReason != null ? new ServerError(volumeRollbackStatus.FailureReason) : null,
               IsRunning = volumeRollbackStatus.RollbackState == RollbackState.Running,
               IsFinished = volumeRollbackStatus.RollbackState == RollbackState.Finished,
               TotalBytesToRestore = volumeRollbackStatus.TotalBytesToRestore,
               Volume = volumeRollbackStatus.Volume,
               SourceVolumeName = volumeRollbackSpecification.SourceVolumeName
            };

            // Adding to the shared collection means repeated calls on the same status object would
            // add duplicate entries, so GetRollbackStatus creates a fresh object on every call.
            volumeStatuses.Add(status);

            if (volumeRollbackStatus.FailureReason != null)
            {
               failureReasons.Add(volumeRollbackStatus.FailureReason);
            }
         }
      }

      private void FillDiskRollbackStatuses(Replay.Agent.Contracts.Rollback.RollbackStatus rollbackStatus, List<Exception> failureReasons)
      {
         foreach (var diskRollbackSpecification in _startRollbackRequest.Disks)
         {
            // Works the same way as the volume pass, but keyed by the disk name. The log message
            // shows the disk name's GuidName.
            var diskRollbackStatus = _rollbackRunner.GetRollbackStatus(diskRollbackSpecification.DiskName);
            if (diskRollbackStatus == null)
            {
               _logger.Debug("No rollback status for disk '{0}'; skipping that disk", diskRollbackSpecification.DiskName.GuidName);
               continue;
            }

            DiskRollbackStatusCollection diskStatuses = rollbackStatus.DiskStatuses;
            // Disk comes from the status's DiskName and SourceDiskName from the request, so target
            // and source can differ for each disk.
            DiskRollbackStatus status = new DiskRollbackStatus
            {
               BytesRestoredSoFar = diskRollbackStatus.BytesRestoredSoFar,
               FailureReason = diskRollbackStatus.FailureReason != null ? new ServerError(diskRollbackStatus.FailureReason) : null,
               IsRunning = diskRollbackStatus.RollbackState == RollbackState.Running,
               IsFinished = diskRollbackStatus.RollbackState == RollbackState.Finished,
               TotalBytesToRestore = diskRollbackStatus.TotalBytesToRestore,
               Disk = diskRollbackStatus.DiskName,
               SourceDiskName = diskRollbackSpecification.SourceDiskName
            };

            diskStatuses.Add(status);

            if (diskRollbackStatus.FailureReason != null)
            {
               failureReasons.Add(diskRollbackStatus.FailureReason);
            }
         }
      }
      #endregion
   }
}
