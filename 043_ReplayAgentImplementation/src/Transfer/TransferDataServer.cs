/*
 * Accepts TCP clients for data transfer and gives each its own TransferDataConnection. Start
 * probes for a free port from the suggested one upward, listens on all interfaces and posts an
 * asynchronous accept; each accept callback posts the next one before setting up its client, so
 * accepting goes on until the listener is nulled. Each client gets socket timeouts, a digest
 * authenticator, a crypto codec and a channel, and stays in a locked list until its Task ends.
 * Stop nulls the listener, then waits on or aborts every listed connection.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;

using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Storage;
using Replay.Common.Implementation.Authentication;
using Replay.Common.Implementation.Hash;
using Replay.Logging;

namespace Replay.Agent.Implementation.Transfer
{
    public sealed class TransferDataServer : ITransferDataServer, IDisposable
    {
        /// <summary>
        /// Length of the pending-connection queue passed to the listener's Start.
        /// </summary>
        private const int MaxConnectionBacklog = 128;

        #region static fields
        private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();
        #endregion

        private readonly TransferDataServerParameters _transferDataServerParameters;
        private readonly ITransferDataChannelFactory _transferDataChannelFactory;
        private readonly Common.Contracts.Encryption.ICryptoCodecFactory _cryptoCodecFactory;

        /// <summary>
        /// Guards _connections, which accept callbacks add to, task continuations remove from and
        /// Stop copies.
        /// </summary>
        private readonly object _connectionsLock = new object();
        private readonly List<TransferDataConnection> _connections = new List<TransferDataConnection>();
        private Uri _uri;
        private TcpListener _listener;

        public TransferDataServer(
            TransferDataServerParameters transferDataServerParameters,
            ITransferDataChannelFactory transferDataChannelFactory,
        Common.Contracts.Encryption.ICryptoCodecFactory cryptoCodecFactory)
        {
            _transferDataServerParameters = transferDataServerParameters;
            _transferDataChannelFactory = transferDataChannelFactory;
            _cryptoCodecFactory = cryptoCodecFactory;
        }

        #region Properties
        public Uri Uri
        {
            get { return _uri; }
        }

        public Dictionary<VolumeName, IVolume> Volumes
        {
            get { return _transferDataServerParameters.Volumes; }
        }
        #endregion

        #region Methods
        public void Start()
        {
            var port = ChoosePort();
            _uri = new Uri(string.Format(CultureInfo.InvariantCulture, "tcp://{0}:{1}", IPAddress.Any, port));

            _listener = new TcpListener(IPAddress.Any, (int)port);
            _listener.Start(MaxConnectionBacklog);
            _logger.Info("Listening on {0}", _uri);

            // Only one accept is outstanding at a time; each callback posts the next.
            PostAcceptConnection();
        }

        public void Stop()
        {
            if (_listener != null)
            {
                // Nulling the field before stopping lets accept callbacks that are already queued
                // see the server as stopped and return.
                var localListener = _listener;
                _listener = null;
                localListener.Stop();
                _logger.Info("No longer listening on {0}", _uri);
            }

            ICollection<TransferDataConnection> connections;
            lock (_connectionsLock)
            {
                // Copied under the lock and waited on outside it, because each connection's
                // continuation takes the same lock to remove itself.
                connections = new List<TransferDataConnection>(_connections);
            }

            foreach (var connection in connections)
            {
                _logger.Info("Waiting for connection '{0}' to shut down", connection.RemoteEndPoint);
                try
                {
                    // A TaskCompletionSource task reports WaitingForActivation until it completes,
                    // so a connection still running is aborted at once; a finished one passes Wait
                    // immediately, and a faulted one throws the AggregateException caught below.
                    if (connection.Task.Status == TaskStatus.WaitingForActivation
                        || connection.Task.Wait(_transferDataServerParameters.ReadTimeout) == false)
                    {
                        _logger.Error(
                            "Timeout waiting for connection '{0}' to shut down; connection will be aborted",
                            connection.RemoteEndPoint);
                        // Abort only cancels; removal from the list and disposal happen in the
                        // continuation set up when the connection was accepted.
                        connection.Abort();
                    }
                }
                catch (AggregateException ex)
                {
                    _logger.ErrorException(
                        ex, "Connection '{0}' ended with an error",
                        connection.RemoteEndPoint);
                }
            }

            _uri = null;
        }

        public void Dispose()
        {
            Stop();
        }
        #endregion

        /// <summary>
        /// Tries ports upward from SuggestedPort, opening and at once closing a temporary listener
        /// on each; a SocketException moves on to the next port, e.g. 8006 taken gives 8007. There
        /// is no upper limit, and the finally stops the temporary listener on both paths.
        /// </summary>
        private uint ChoosePort()
        {
            uint currentPort = _transferDataServerParameters.SuggestedPort;
            while (true)
            {
                var listener = new TcpListener(IPAddress.Any, (int)currentPort);
                try
                {
                    listener.Start();
                    break;
                }
                catch (SocketException se)
                {
                    _logger.DebugException(
                        se, "Caught socket exception trying to listen on TCP port {0}; trying the next port",
                        currentPort);
                    ++currentPort;
                }
                finally
                {
                    listener.Stop();
                }
            }

            _logger.Info("Found available TCP port {0}", currentPort);
            return currentPort;
        }

        /// <summary>
        /// Re-arms the asynchronous accept; an ObjectDisposedException here means Stop ran in
        /// between, and it is only logged.
        /// </summary>
        private void PostAcceptConnection()
        {
            // if the server is stopped, don't bother
            if (_listener == null)
            {
                return;
            }

            try
            {
                _listener.BeginAcceptTcpClient(HandleIncomingConnection, null);
            }
            catch (ObjectDisposedException)
            {
                _logger.Debug(
                    "Failed to accept new TCP connection to {0} because the listener has been disposed.  This is expected if the server is shutting down",
                    Uri);
            }
            catch (Exception exception)
            {
                _logger.ErrorException(exception, "Failed to start accepting new TCP connection to {0}", Uri);
            }
        }

        private void HandleIncomingConnection(System.IAsyncResult ar)
        {
            // immediately post the next accept before getting down and dirty with the incoming request
            PostAcceptConnection();

            // Check in case the server was stopped after we were added to the event queue
            if (_listener == null)
            {
                return;
            }

            try
            {
                TcpClient tcpClient;
                try
                {
                    // Can throw ObjectDisposedException when Stop closed the listener after the
                    // null check above; that ends this callback quietly.
                    tcpClient = _listener.EndAcceptTcpClient(ar);
                }
                catch (ObjectDisposedException)
                {
                    _logger.Debug(
                        "Failed to accept new TCP connection to {0} because the listener has been disposed.  This is expected if the server is shutting down",
                        Uri);

                    return;
                }

                // Timeouts are converted to milliseconds, e.g. a 30-second ReadTimeout gives
                // 30000.
                tcpClient.Client.ReceiveTimeout = (int)_transferDataServerParameters.ReadTimeout.TotalMilliseconds;
                tcpClient.Client.SendTimeout = (int)_transferDataServerParameters.WriteTimeout.TotalMilliseconds;

                // Each connection gets its own authenticator built from the server's Uri host and
                // the configured credentials, so challenges are never shared between clients.
                var authenticator = new DigestAuthenticatorServer(Uri.Host, _transferDataServerParameters.UserName, _transferDataServerParameters.Password);
                var cryptoCodec = _cryptoCodecFactory.Create(_transferDataServerParameters.TransferEncryptionKey);

                // With verification on, the channel gets a new HashCalculator and
                // DisableTransmitFileFeature is not used; with it off, that flag is passed to the
                // plain channel.
                var channel = _transferDataServerParameters.EnableVerification
                                  ? _transferDataChannelFactory.CreateWithVerification(tcpClient,
                                                                                        new HashCalculator(),
                                                                                        cryptoCodec)
                                  : _transferDataChannelFactory.Create(tcpClient, _transferDataServerParameters.DisableTransmitFileFeature, cryptoCodec);

                var connection = new TransferDataConnection(_transferDataServerParameters.Volumes,
                                                            _transferDataServerParameters.Token,
                                                            channel, authenticator);

                _logger.Trace("Adding client connection {0} to connection list", connection.RemoteEndPoint);
                // Added before StartHandling so that Stop can see a connection whose Task may
                // finish right away.
                lock (_connectionsLock)
                {
                    _connections.Add(connection);
                }

                connection.StartHandling();

                // Runs when the Task completes or faults: the antecedent is passed to
                // IgnoreExceptions, then the connection leaves the list and is disposed.
                connection.Task.ContinueWith(antecedent =>
                {
                    antecedent.IgnoreExceptions();

                    _logger.Trace("Removing client connection {0} from connection list", connection.RemoteEndPoint);
                    lock (_connectionsLock)
                    {
                        _connections.Remove(connection);
                    }

                    connection.Dispose();
                    return;
                });
            }
            catch (Exception exception)
            {
                // A setup failure affects only this client; the next accept has already been
                // posted.
                _logger.ErrorException(exception, "Error handing incoming connection on {0}", Uri);
            }
        }
    }
}
