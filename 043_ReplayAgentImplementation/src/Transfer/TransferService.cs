/*
 * Keeps at most one transfer session on the agent at a time, guarded by a single lock.
 * TakeSnapshot refuses to start while a session is active or a rollback is running, writes the
 * network configuration file, reads the agent transfer settings and starts the session with a
 * token shared by all sessions. A session is cleared by Delete, by its own timeout event or by
 * Dispose, which cancels it; Delete also removes the network configuration file.
 */
using System;
using System.Net;
using System.Threading;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Implementation.Storage;
using Replay.Logging;
using Replay.ServiceHost.Contracts.Configuration;
using Replay.ServiceHost.Implementation.Configuration;

namespace Replay.Agent.Implementation.Transfer
{
    public sealed class TransferService : ITransferService, IDisposable
    {
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        private const string ConfigurationName = "AgentTransferSettings";

        private readonly object _transferLock = new object();
        private readonly ITransferSessionFactory _transferSessionFactory;
        private readonly IConfigurationService _configurationService;
        /// <summary>
        /// Created once and never replaced; after Dispose cancels it, the token handed to any later
        /// session is already cancelled.
        /// </summary>
        private readonly CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// The reader is built on the first snapshot or delete call.
        /// </summary>
        private readonly Lazy<INetworkConfigurationReader> _lazyNetConfigReader;

        private ITransferSessionBase _currentTransferSession;

        public TransferService(ITransferSessionFactory transferSessionFactory, ICommonMetadataService commonMetadataService, IConfigurationService configurationService)
        {
            _transferSessionFactory = transferSessionFactory;
            _cancellationTokenSource = new CancellationTokenSource();
            _configurationService = configurationService;
            _lazyNetConfigReader = new Lazy<INetworkConfigurationReader>(() => new NetworkConfigurationReader(commonMetadataService));
        }

        #region Properties
        /// <summary>
        /// Must be assigned before TakeSnapshot, which calls it without a null check.
        /// </summary>
        public IRollbackService RollbackService { get; set; }

        public bool IsTransferring
        {
            get { return _currentTransferSession != null; }
        }
        #endregion

        #region Methods
        public void Dispose()
        {
            lock (_transferLock)
            {
                if (_currentTransferSession != null)
                {
                    _logger.Info(
                        "The transfer session {0} initiated {1} is still outstanding; attempting to cancel",
                        _currentTransferSession.SnapshotSetId, _currentTransferSession.Timestamp);

                    // Cancels the shared token as well as the session itself, then forgets the
                    // session.
                    _cancellationTokenSource.Cancel();
                    _currentTransferSession.Cancel();
                    _currentTransferSession = null;
                }
            }
        }

        public ITransferSessionBase TakeSnapshot(string agentHostName, IPAddress coreIPAddress, TakeSnapshotRequest request)
        {
            _logger.Trace("TransferService.TakeSnapshot(): agentHostName='{0}', coreIPAddress='{1}', request='{2}'",
                agentHostName, coreIPAddress, request);

            lock (_transferLock)
            {
                if (IsTransferring)
                {
                    _logger.Error("Trying to take a new snapshot, but a previous snapshot '{0}' taken {1} is still outstanding",
                                  _currentTransferSession.SnapshotSetId,
                                  _currentTransferSession.Timestamp);

                    throw new TransferAlreadyActiveException(_currentTransferSession.SnapshotSetId);
                }
                // Checked after the active-session test, so an outstanding session is reported
                // first.
                if (RollbackService.GetRollbackStatus().IsRunning)
                {
                    throw new InvalidOperationException(TransferLocalization.TransferCannotStartRollbackIsRunningException);
                }
                // Written before the session starts; if starting throws, the file stays and no
                // session is recorded.
                _lazyNetConfigReader.Value.CreateNetworkConfigurationFile(request);

                // Falls back to default AgentTransferSettings when nothing is stored under this
                // configuration name.
                var agentTransferSettings = _configurationService.ReadSingleSettingOrDefault(ConfigurationName, () => new AgentTransferSettings());
                _currentTransferSession = _transferSessionFactory.StartTransferSession(agentHostName, coreIPAddress, request, _cancellationTokenSource.Token, agentTransferSettings);
                // This handler clears the session when its timeout event fires.
                _currentTransferSession.SessionTimedOut += OnSessionTimedOut;
                return _currentTransferSession;
            }
        }

        public ITransferSessionBase FindTransferSession(Guid snapshotSetId)
        {
            lock (_transferLock)
            {
                // Throws for any id other than the current session's, and also when no session is
                // active.
                if (!IsTransferring || _currentTransferSession.SnapshotSetId != snapshotSetId)
                {
                    _logger.Error("Caller trying to find transfer session '{0}', which is not the current transfer session", snapshotSetId);
                    throw new InvalidTransferIdException(snapshotSetId);
                }
                return _currentTransferSession;
            }
        }

        public void Delete(Guid snapshotSetId, bool backupSucceeded)
        {
            _logger.Debug("Delete snapshot '{0}', backupSucceeded={1}", snapshotSetId, backupSucceeded);

            lock (_transferLock)
            {
                if (_currentTransferSession != null)
                {
                    // Monitor locks are reentrant, so taking the lock again inside is allowed; an
                    // id mismatch throws here and leaves the current session and the network file
                    // in place.
                    var session = FindTransferSession(snapshotSetId);
                    try
                    {
                        session.Cancel();
                        session.Delete(backupSucceeded);
                        session.Dispose();
                    }
                    finally
                    {
                        // Cleared even if Cancel, Delete or Dispose throws; in that case the
                        // exception skips removing the network file.
                        _currentTransferSession = null;
                    }
                }
            }

            // Runs outside the lock and also when no session was active.
            _lazyNetConfigReader.Value.RemoveNetworkConfigurationFile();
        }

        public void KeepSessionAlive()
        {
            lock (_transferLock)
            {
                if (_currentTransferSession != null)
                {
                    // Does nothing when no session is active.
                    _currentTransferSession.KeepAlive();
                }
            }
        }
        #endregion

        private void OnSessionTimedOut(object sender, EventArgs args)
        {
            var session = (ITransferSessionBase)sender;
            lock (_transferLock)
            {
                // Only the current session is deleted and cleared; an event from a session that
                // another has replaced is just logged, and with no current session the event is
                // ignored.
                if (session == _currentTransferSession)
                {
                    session.Delete(false);
                    _currentTransferSession = null;
                }
                else if (_currentTransferSession != null)
                {
                    _logger.Error("Transfer session {0} timed out, but the current transfer session is {1}",
                                  session.Id,
                                  _currentTransferSession.Id);
                }
            }
        }
    }
}
