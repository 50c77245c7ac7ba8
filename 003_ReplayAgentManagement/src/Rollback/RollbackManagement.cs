/*
 * Lets a management caller start, watch and cancel a rollback, repartition disks, and mount or
 * dismount databases, guarding each start against work already running. Before a rollback, mount
 * or dismount starts, GetErrorMessage checks the transfer, rollback and remount services in that
 * order and turns the first conflict it finds into an OperationAlreadyRunningException.
 * StartRollback also raises RollbackStarted and hooks this class's finish and failure events onto
 * the rollback service once, so that subscribers hear the outcome; the two bool flags record that
 * hookup. AgentState is marked when a rollback starts and cleared when one is cancelled.
 */
namespace Replay.Agent.Management.Rollback
{
    using System;
    using System.ServiceModel;

    using Replay.Agent.Contracts.Rollback;
    using Replay.Common.Management.Authentication;
    using Replay.Common.Contracts.Authentication;
    using Replay.Common.Contracts.Rollback;
    using Replay.ServiceHost.Contracts.Hosting;
    using Replay.Agent.Implementation.Utilities;
    using Replay.Agent.Contracts.Transfer;
    using Replay.Localization.Base.Contracts;

    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Single, InstanceContextMode = InstanceContextMode.Single)]
    public class RollbackManagement : NtlmOrCertificateAuthenticatedService, IRollbackManagement, IManagementService
    {
        public event EventHandler RollbackStarted;
        public event EventHandler RollbackFinished;
        public event EventHandler RollbackFailed;

        private const string RollbackOperationName = "Rollback";
        private const string MountOperationName = "Mount";
        private const string DismountOperationName = "Dismount";

        private readonly IRollbackService _rollbackService;
        private readonly IRemountDatabaseService _remountDatabaseService;
        private readonly ITransferService _transferService;
        private bool _relaysFinish;
        private bool _relaysFailure;

        public RollbackManagement(
            IClientCertificateAuthenticator clientCertificateAuthenticator,
            IRollbackService rollbackService,
            IRemountDatabaseService remountDatabaseService,
            ITransferService transferService) : base(clientCertificateAuthenticator)
        {
            _rollbackService = rollbackService;
            _remountDatabaseService = remountDatabaseService;
            _transferService = transferService;
        }

        public RollbackMountDismountStatus GetRollbackMountDismountStatus()
        {
            return new RollbackMountDismountStatus { RollbackStatus = _rollbackService.GetRollbackStatus(), MountDismountStatus = _remountDatabaseService.GetRemountStatus() };
        }

        public void StartRollback(StartRollbackRequest request)
        {
            // This is raised before any check, so subscribers hear of a request even when it is
            // refused below. The sender is null and the event args carry the request.
            if (this.RollbackStarted != null)
            {
                this.RollbackStarted(null, new RollbackStartedEventArgs() { Request = request });
            }

            if (this.RollbackFinished != null && !_relaysFinish)
            {
                // The relaying handler is added to the rollback service once, on the first call
                // that finds subscribers, so one finish is relayed once.
                _relaysFinish = true;
                _rollbackService.RollbackFinished += (sender, args) => this.RollbackFinished(sender, args);
            }

            if (this.RollbackFailed != null && !_relaysFailure)
            {
                // As with the finish event, this is hooked only once. A failure is forwarded with
                // a null sender and null args rather than with the service's own.
                _relaysFailure = true;
                _rollbackService.RollbackFailed += (sender, args) => this.RollbackFailed(null, null);
            }

            // A rollback that is already running blocks this one only when it is not an instant
            // rollback. If the running rollback is instant, this start goes ahead unless a
            // transfer or a remount is running.
            string errMessage = GetErrorMessage(RollbackOperationName);
            if (errMessage != null)
            {
                throw new OperationAlreadyRunningException(errMessage);
            }

            // The agent state is marked only once the rollback service has started the rollback,
            // so a request refused for want of an address, or by the service, leaves it unset.
            AcquireReplayEngineAddress(request);
            _rollbackService.StartRollback(request);
            AgentState.StartRollback();
        }

        public void CancelRollback()
        {
            // This cancels both the rollback and any remount, then clears the agent state, whether
            // or not either operation was running.
            _rollbackService.CancelRollback();
            _remountDatabaseService.CancelRemount();
            AgentState.EndRollback();
        }

        public PartitionResponse PartitionDisks(PartitionRequest request)
        {
            return _rollbackService.AutoPartitionDisks(request);
        }

        #region Remount databases
        public void StartMounting(RemountDatabases remountDatabases)
        {
            // A running non-instant rollback does not block mounting, because GetErrorMessage
            // exempts the Mount name. A transfer or a running remount still does.
            string errMessage = GetErrorMessage(MountOperationName);
            if (errMessage != null)
            {
                throw new OperationAlreadyRunningException(errMessage);
            }

            _remountDatabaseService.StartMount(remountDatabases);
        }

        public void StartDismounting(RemountDatabases remountDatabases)
        {
            // Unlike mounting, dismounting is refused while a non-instant rollback is running.
            string errMessage = GetErrorMessage(DismountOperationName);
            if (errMessage != null)
            {
                throw new OperationAlreadyRunningException(errMessage);
            }

            _remountDatabaseService.StartDismount(remountDatabases);
        }
        #endregion

        public void DeterminateAutomaticallyAcquiringReplayEngineAddress()
        {
        }

        /// <summary>
        /// Gets an error message if any operation is running, or null otherwise.
        /// </summary>
        private string GetErrorMessage(string operationName)
        {
            string errMessage = null;

            // The checks stop at the first conflict, so the message names only one cause. For
            // example, a Dismount requested during both a transfer and a remount reports the
            // transfer.
            if (_transferService.IsTransferring)
            {
                errMessage = SafeFormatter.Format(RollbackManagementLocalization.Culture, RollbackManagementLocalization.TransferAlreadyRunningMessage, operationName);
                return errMessage;
            }

            // For "Mount" this check is skipped, so a mount can start during a rollback. For
            // "Rollback" it is skipped when the running rollback is instant.
            if (_rollbackService.GetRollbackStatus().IsRunning && !_rollbackService.IsInstantRollback &&
                operationName != MountOperationName)
            {
                errMessage = SafeFormatter.Format(RollbackManagementLocalization.Culture, RollbackManagementLocalization.RollbackAlreadyRunningMessage, operationName);
                return errMessage;
            }

            if (_remountDatabaseService.GetRemountStatus().IsRunning)
            {
                errMessage = SafeFormatter.Format(RollbackManagementLocalization.Culture, RollbackManagementLocalization.RemountOperationAlreadyRunningMessage, operationName);
                return errMessage;
            }

            return errMessage;
        }

        private static void AcquireReplayEngineAddress(StartRollbackRequest request)
        {
            try
            {
                // The resolved address is written into the request only when automatic detection
                // is asked for, and it then replaces any address given.
                if (request.AutomaticallyDetermineReplayEngineAddress)
                {
                    request.ReplayEngineIpv4Address = ReplayEngineAddressResolver.AcquireReplayEngineAddress();
                }
            }
            catch (Exception)
            {
                // Any failure of the resolver is reported with the same message as a missing
                // address, and the original exception is not kept.
                throw new InvalidOperationException(RollbackManagementLocalization.ReplayEngineAddressIsNotSpecified);
            }

            // This check applies whether or not the address was detected. A request with automatic
            // detection off and ReplayEngineIpv4Address 0 fails here, before the rollback service
            // is called.
            if (request.ReplayEngineIpv4Address == 0)
            {
                throw new InvalidOperationException(RollbackManagementLocalization.ReplayEngineAddressIsNotSpecified);
            }
        }
    }
}
