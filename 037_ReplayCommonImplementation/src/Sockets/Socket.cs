/*
 * Wraps a connected TcpClient as an ISocket, exposing its timeouts, options and endpoints. It
 * offers blocking, task-based and raw-pointer receive and send calls. The ReceiveExactly and
 * StartReceiveExactly calls loop until the requested byte count has arrived, and a zero-byte read,
 * which in TCP means the peer closed, becomes a SocketConnectionClosedException. Dispose, Close
 * and SafeClose close the TcpClient and drop the reference. After that, members that call
 * CheckDisposed throw ObjectDisposedException.
 */
namespace Replay.Common.Implementation.Sockets
{
	using System;
	using System.Net;
	using System.Net.Sockets;
	using System.Threading.Tasks;

	using Replay.Logging;
	using Replay.Common.Containers.Contracts.Buffers;
	using Replay.Common.Containers.Implementation.Buffers;
	using Replay.Common.Contracts.Sockets;


	public sealed class Socket : ISocket
	{
		private const int WSAEINPROGRESS = 10036;
		private const int SOCKET_ERROR = -1;

		private static readonly ILogger _logger = LoggerFactory.Instance.GetCurrentClassLogger();

		private TcpClient _tcpClient;

		private EndPoint _remoteEndpoint;
		private EndPoint _localEndpoint;
		private bool _disposed;
		
		public Socket(TcpClient tcpClient)
		{
			_tcpClient = tcpClient;
			_remoteEndpoint = _tcpClient.Client.RemoteEndPoint;
			_localEndpoint = _tcpClient.Client.LocalEndPoint;
		}

		public TimeSpan ReadTimeout
		{
			get
			{
				CheckDisposed();
				return TimeSpan.FromMilliseconds(_tcpClient.ReceiveTimeout);
			}
			set
			{
				CheckDisposed();
				// TimeSpan.MaxValue is mapped to 0, which TcpClient treats as no timeout, so the
				// getter then reports TimeSpan.Zero rather than MaxValue. Other values are
				// truncated to whole milliseconds: 1.5 s becomes 1500, and 2.7 ms becomes 2.
				if (value == TimeSpan.MaxValue)
				{
					_tcpClient.ReceiveTimeout = 0;
				}
				else
				{
					_tcpClient.ReceiveTimeout = (int)value.TotalMilliseconds;
				}
			}
		}

		public TimeSpan WriteTimeout
		{
			get
			{
				CheckDisposed();
				return TimeSpan.FromMilliseconds(_tcpClient.SendTimeout);
			}
			set
			{
				CheckDisposed();
				// Same mapping as ReadTimeout: MaxValue is stored as 0, and the getter then
				// returns TimeSpan.Zero.
				if (value == TimeSpan.MaxValue)
				{
					_tcpClient.SendTimeout = 0;
				}
				else
				{
					_tcpClient.SendTimeout = (int)value.TotalMilliseconds;
				}
			}
		}

		public bool NoDelay
		{
			get
			{
				CheckDisposed();
				return _tcpClient.Client.NoDelay;
			}
			set
			{
				CheckDisposed();
				_tcpClient.Client.NoDelay = value;
			}
		}

		public bool KeepAlive
		{
			get { return Convert.ToBoolean(_tcpClient.Client.GetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive)); }
			set { _tcpClient.Client.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, value); }
		}

		public int ReceiveBufferSize
		{
			get
			{
				CheckDisposed();
				return _tcpClient.Client.ReceiveBufferSize;
			}
			set
			{
				CheckDisposed();
				_tcpClient.Client.ReceiveBufferSize = value;
			}
		}

		public int SendBufferSize
		{
			get
			{
				CheckDisposed();
				return _tcpClient.Client.SendBufferSize;
			}
			set
			{
				CheckDisposed();
				_tcpClient.Client.SendBufferSize = value;
			}
		}

		public IPEndPoint RemoteEndPoint
		{
			get
			{
				CheckDisposed();
				return (IPEndPoint)_remoteEndpoint;
			}
		}

		public IPEndPoint LocalEndPoint
		{
			get
			{
				CheckDisposed();
				return (IPEndPoint)_localEndpoint;
			}
		}

		public Task<int> StartReceive(IBuffer<byte> buffer, int size, SocketFlags socketFlags)
		{
			CheckDisposed();
			Func<AsyncCallback, object, IAsyncResult> start = (callback, state) =>
							_tcpClient.Client.BeginReceive(buffer.Block, (int)buffer.StartingOffset, size, socketFlags, callback, state);
			// The task completes with EndReceive's count, which can be less than size;
			// StartReceiveExactly relies on this and keeps reading until the full size arrives.
			return Task.Factory.FromAsync(start, ar => _tcpClient.Client.EndReceive(ar), null);
		}

		public Task StartReceiveExactly(IBuffer<byte> buffer, int size, SocketFlags socketFlags)
		{
			CheckDisposed();
			int totalBytesRead = 0;
			int bytesToRead = size;
			Task<int> receiveTask = StartReceive(buffer, size, socketFlags);
			Func<Task<int>, Task> continuation = null;
			// Each step adds the bytes just read. If the total is short, it starts another receive
			// into a SubsetBuffer over the unread tail and chains itself again, and Unwrap
			// flattens the nesting. Example: size 100 and a first read of 60 lead to a receive of
			// 40 bytes at offset 60, and reaching 100 returns.
			continuation = (antecedent) =>
			{
				totalBytesRead += antecedent.Result;

				// A zero count means the peer closed; throwing here faults the whole chain.
				if (antecedent.Result == 0)
				{
					throw new SocketConnectionClosedException();
				}

				if (totalBytesRead == bytesToRead)
				{
					return antecedent;
				}

				return
					StartReceive(new SubsetBuffer<byte>(buffer, (uint)totalBytesRead, (uint)(bytesToRead - totalBytesRead), false), bytesToRead - totalBytesRead, socketFlags)
						.ContinueWith(
							continuation,
							TaskContinuationOptions.ExecuteSynchronously)
						.Unwrap();
			};
			return receiveTask
				.ContinueWith(
					continuation,
					TaskContinuationOptions.ExecuteSynchronously)
				.Unwrap();
		}

		public void ReceiveExactly(byte[] buffer, int offset, int size, SocketFlags socketFlags)
		{
			CheckDisposed();

			int totalBytesToRead = size;
			int totalBytesRead = 0;
			// Each pass asks only for the bytes still missing, written at offset plus the count
			// already read.
			while (totalBytesRead < totalBytesToRead)
			{
				try
				{
					var bytesRead = Receive(buffer, offset + totalBytesRead, totalBytesToRead - totalBytesRead);
					if (bytesRead == 0)
					{
						throw new SocketConnectionClosedException();
					}
					totalBytesRead += bytesRead;
				}
				catch (SocketException se)
				{
					var socketErrorCode = se.ErrorCode;

					// WSAEINPROGRESS is logged and the loop retries the same read; any other
					// socket error propagates.
					if (socketErrorCode == WSAEINPROGRESS)
					{
						_logger.WarnException(se, "Receive data from {0} failed with code WSAEINPROGRESS", RemoteEndPoint.ToString());
					}
					else
					{
						throw;
					}

				}
			}
		}

		public void Dispose()
		{
			if (!_disposed)
			{
				if (_tcpClient != null)
				{
					_tcpClient.Close();
					_tcpClient = null;
				}
				_disposed = true;
			}
		}

		public int Receive(byte[] buffer, int offset, int size, SocketFlags socketFlags)
		{
			CheckDisposed();
			return _tcpClient.Client.Receive(buffer, offset, size, socketFlags);
		}

		public int Receive(byte[] buffer, int offset, int size)
		{
			CheckDisposed();
			return Receive(buffer, offset, size, SocketFlags.None);
		}

		public int Receive(byte[] buffer)
		{
			CheckDisposed();
			return _tcpClient.Client.Receive(buffer);
		}

		public int Receive(IntPtr buffer, int length, SocketFlags flags)
		{
			CheckDisposed();
			// Calls the native receive on the raw handle. A SOCKET_ERROR return becomes a
			// SocketException carrying WSAGetLastError's code.
			int bytesReceived = NativeMethods.Receive(_tcpClient.Client.Handle, buffer, length, (int)flags);
			if (bytesReceived == SOCKET_ERROR)
			{
				throw new SocketException(NativeMethods.WSAGetLastError());
			}
			return bytesReceived;
		}

		public void ReceiveExactly(IntPtr buffer, int length, SocketFlags flags)
		{
			int totalBytesRead = 0;
			// length counts down the bytes still wanted while totalBytesRead advances the pointer.
			// For example, a 10-byte request met by reads of 4 and 6 writes at offsets 0 and 4.
			while (length > 0)
			{
				var bytesRead = Receive(IntPtr.Add(buffer, totalBytesRead), length, flags);
				if (bytesRead == 0)
				{
					throw new SocketConnectionClosedException();
				}
				totalBytesRead += bytesRead;
				length -= bytesRead;
			}
		}

		public Task StartSend(IBuffer<byte> buffer, int size, SocketFlags socketFlags)
		{
			CheckDisposed();
			Func<AsyncCallback, object, IAsyncResult> start = (callback, state) =>
							_tcpClient.Client.BeginSend(buffer.Block, (int)buffer.StartingOffset, size, socketFlags, callback, state);
			return Task.Factory.FromAsync(start, ar => _tcpClient.Client.EndSend(ar), null);
		}

		public int Send(byte[] buffer, int offset, int size, SocketFlags socketFlags)
		{
			CheckDisposed();
			return _tcpClient.Client.Send(buffer, offset, size, socketFlags);
		}

		public int Send(byte[] buffer, int offset, int size)
		{
			CheckDisposed();
			return Send(buffer, offset, size, SocketFlags.None);
		}

		public int Send(byte[] buffer)
		{
			CheckDisposed();
			return _tcpClient.Client.Send(buffer);
		}

		public int Send(IntPtr buffer, int length, SocketFlags flags)
		{
			CheckDisposed();
			int bytesSent = NativeMethods.Send(_tcpClient.Client.Handle, buffer, length, (int)flags);
			if (bytesSent == SOCKET_ERROR)
			{
				throw new SocketException(NativeMethods.WSAGetLastError());
			}
			return bytesSent;
		}

		public void Skip(uint length)
		{
			CheckDisposed();
			// The skipped bytes are read into a throwaway array of that length and then discarded.
			var bytes = new byte[length];
			ReceiveExactly(bytes, 0, (int)length, SocketFlags.None);
		}

		public void Close()
		{
			if (_tcpClient != null)
			{
				try
				{
					// A shutdown failure, for instance after the peer reset the connection, is
					// only logged, so Dispose still runs.
					_tcpClient.Client.Shutdown(SocketShutdown.Both);
				}
				catch (SocketException se)
				{
					_logger.DebugException(se, "Socket exception while shutting down the socket connection.  It's likely the remote endpoint {0} has already reset the connection",
						_tcpClient.Client.RemoteEndPoint);
				}
				Dispose();
			}
		}

		public void SafeClose()
		{
			if (_tcpClient != null)
			{
				try
				{
					_tcpClient.Client.Shutdown(SocketShutdown.Both);
					// Unlike Close, this also calls Disconnect(true) after the shutdown, before
					// Dispose.
					_tcpClient.Client.Disconnect(true);
				}
				catch (SocketException se)
				{
					_logger.DebugException(se, "Socket exception while shutting down the socket connection.  It's likely the remote endpoint {0} has already reset the connection",
						_tcpClient.Client.RemoteEndPoint);
				}
				Dispose();
			}
		}

		private void CheckDisposed()
		{
			if (_disposed)
			{
				throw new ObjectDisposedException(GetType().Name);
			}
		}
	}
}
