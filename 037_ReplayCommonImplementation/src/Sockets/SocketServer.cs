/*
 * Abstract TCP server that accepts clients on one endpoint and hands each to a handler built by
 * the factory set through Initialize, which must be called before the first client arrives.
 * Accepts run as a chain of asynchronous callbacks, and each callback queues the next accept
 * before processing its own client. Live handlers sit in a list guarded by _connectionsLock, and
 * each one removes and disposes itself when its HandlerTask completes. StopListening cancels the
 * shared token and disposes whatever is still listed, while subclasses supply the logger and may
 * hook handler start and finish.
 */
using Replay.Common.Contracts.Sockets;
using Replay.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;

namespace Replay.Common.Implementation.Sockets
{
	public abstract class SocketServer : ISocketServer
	{
		/// <summary>
		/// Handlers not yet finished. The list is touched from accept callbacks, task continuations
		/// and StopListening, so it is only used under _connectionsLock.
		/// </summary>
		private readonly List<ISocketConnectionHandler> _connections;
		private readonly object _connectionsLock;
		private IPEndPoint _endpoint;
		private TcpListener _listener;
		/// <summary>
		/// Source of the token every new handler receives; it is replaced after each cancellation.
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource;
		private ISocketConnectionHandlerFactory _socketConnectionHandlerFactory;

		protected SocketServer()
		{
			_cancellationTokenSource = new CancellationTokenSource();
			_connections = new List<ISocketConnectionHandler>();
			_connectionsLock = new object();
		}

		protected abstract ILogger Logger { get; }

		public IPEndPoint Endpoint => _endpoint;

		/// <summary>
		/// Stops first, so handlers see cancellation before the token source is disposed.
		/// </summary>
		public virtual void Dispose()
		{
			StopListening();
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
			}
		}

		/// <summary>
		/// Unlike ChangeListeningEndPoint, this also cancels and disposes the existing connections
		/// first.
		/// </summary>
		public void StartListening(IPEndPoint endPoint)
		{
			StopListening();
			ChangeListeningEndPoint(endPoint);
		}

		/// <summary>
		/// Swaps only the listener: current handlers keep running and keep their token.
		/// </summary>
		public void ChangeListeningEndPoint(IPEndPoint endPoint)
		{
			TcpListener localListener = _listener;
			_listener = null;
			localListener?.Stop();

			Logger.Debug("Starting to listen on {0}", endPoint);
			_endpoint = endPoint;
			_listener = new TcpListener(endPoint);
			try
			{
				// Backlog of 32 pending connections. A start failure, such as the address already
				// being in use, is logged and rethrown, and no accept is posted.
				_listener.Start(32);
				Logger.Debug("TCP listener is listening on {0}", _endpoint);
			}
			catch (Exception e)
			{
				Logger.ErrorException(e, "Failed to start TCP listener on {0}", _endpoint);
				throw;
			}
			PostAcceptConnection();
		}

		public void StopListening()
		{
			TcpListener localListener = _listener;
			_listener = null;
			if (localListener != null)
			{
				Logger.Debug("Stopping listener on {0}", _endpoint);
				localListener.Stop();

				// Cancels the token every handler received. A fresh source is created so handlers
				// built after a later StartListening get a live token.
				_cancellationTokenSource.Cancel();
				_cancellationTokenSource = new CancellationTokenSource();

				List<ISocketConnectionHandler> connectionsCopy;
				// The list is copied and cleared under the lock and the handlers are disposed
				// outside it, so handler continuations that take the lock are not held up while
				// disposals run.
				lock (_connectionsLock)
				{
					connectionsCopy = new List<ISocketConnectionHandler>(_connections);
					_connections.Clear();
				}
				foreach (ISocketConnectionHandler connection in connectionsCopy)
				{
					Logger.Debug("Disposing connection {0}", connection);
					// A failing disposal is logged, and the remaining handlers are still disposed.
					try
					{
						((IDisposable)connection).Dispose();
					}
					catch (Exception e)
					{
						Logger.DebugException(e, "Ignoring exception while disposing connections.");
					}
				}
			}
			Logger.Debug("Stopped listening.");
		}

		public void Initialize(ISocketConnectionHandlerFactory socketConnectionHandlerFactory)
		{
			_socketConnectionHandlerFactory = socketConnectionHandlerFactory;
		}

		protected IEnumerable<ISocketConnectionHandler> GetCurrentConnections()
		{
			// A copy is needed because the collection can be modified by another thread.
			lock (_connectionsLock)
			{
				return _connections.ToList();
			}
		}

		/// <summary>
		/// Runs as the HandlerTask continuation; Remove does nothing when StopListening has already
		/// cleared the list.
		/// </summary>
		protected virtual void OnConnectionHandlerDone(ISocketConnectionHandler connectionHandler)
		{
			lock (_connectionsLock)
			{
				_connections.Remove(connectionHandler);
			}
			((IDisposable)connectionHandler).Dispose();
		}

		protected virtual void OnConnectionHandlerStarted(ISocketConnectionHandler connectionHandler)
		{
		}

		/// <summary>
		/// Queues one asynchronous accept and returns quietly once listening has stopped. Errors
		/// are logged, not thrown, because this also runs inside accept callbacks where no caller
		/// could catch them.
		/// </summary>
		private void PostAcceptConnection()
		{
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
				Logger.Debug("Failed to accept new TCP connection to {0} because the listener has been disposed.  This is expected if the server is shutting down", _endpoint);
			}
			catch (Exception e)
			{
				Logger.ErrorException(e, "Failed to start accepting new TCP connection to {0}", _endpoint);
			}
		}

		private void HandleIncomingConnection(IAsyncResult ar)
		{
			// The next accept is queued before this client is processed, so slow handler setup
			// does not delay other clients.
			PostAcceptConnection();
			// Read once into a local because StopListening may clear the field on another thread.
			TcpListener tcpListener = _listener;
			if (tcpListener == null)
			{
				return;
			}
			try
			{
				TcpClient tcpClient;
				try
				{
					tcpClient = tcpListener.EndAcceptTcpClient(ar);
				}
				catch (ObjectDisposedException)
				{
					Logger.Debug("Failed to accept new TCP connection to {0} because the listener has been disposed.  This is expected if the server is shutting down", _endpoint);
					return;
				}
				try
				{
					Logger.Debug("Received connection from remote client {0}", tcpClient.Client.RemoteEndPoint);
					// Each handler gets the current token, so a later StopListening cancels it;
					// the Socket wrapper is built around the TcpClient.
					ISocketConnectionHandler connectionHandler = _socketConnectionHandlerFactory.HandleConnection(_cancellationTokenSource.Token, new Socket(tcpClient));
					lock (_connectionsLock)
					{
						_connections.Add(connectionHandler);
					}
					// ExecuteSynchronously runs the cleanup on the thread that completes the task.
					// If the task has already finished, the handler may be removed and disposed
					// before OnConnectionHandlerStarted is called.
					connectionHandler.HandlerTask.ContinueWith(antecedent => { OnConnectionHandlerDone(connectionHandler); }, TaskContinuationOptions.ExecuteSynchronously);
					OnConnectionHandlerStarted(connectionHandler);
				}
				catch
				{
					// The client is closed only when handler setup fails; once a handler exists,
					// it owns the connection.
					tcpClient.Close();
					throw;
				}
			}
			catch (Exception e)
			{
				// Logged instead of thrown, since this runs on a callback thread with no caller to
				// catch it.
				Logger.ErrorException(e, "Error handing incoming connection on {0}", _endpoint);
			}
		}
	}
}
