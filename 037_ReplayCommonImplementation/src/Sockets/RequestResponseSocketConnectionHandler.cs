/*
 * Runs a request loop on one connection. After an optional asynchronous initialization step, it
 * blocks to read a fixed-size TRequest and hands it to the subclass's StartHandlingRequest; once
 * that task completes, it reads the next request. A closed connection or a timeout completes the
 * handler task successfully. Any other error faults it, either through FailOrContinueWith or
 * through the fault continuation in StartHandlingConnection.
 */
namespace Replay.Common.Implementation.Sockets
{
	using System.Linq;
	using System.Net.Sockets;
	using System.Threading;
	using System.Threading.Tasks;

	using Replay.Common.Containers.Contracts.Buffers;
	using Replay.Common.Contracts.Sockets;


	public abstract class RequestResponseSocketConnectionHandler<TRequest> : AsyncSocketConnectionHandler
		where TRequest : new()
	{	
		private const int SocketErrorTimeout = 10060;

		private static readonly int[] _connectionClosedErrorCodes = new[] { 10052, 10053, 10054 };

		protected RequestResponseSocketConnectionHandler(IBufferAllocator<byte> allocator, CancellationToken cancellationToken, ISocket socket)
			: base(allocator, cancellationToken, socket)
		{
		}

		protected abstract Task StartHandlingRequest(TRequest request);

		public override void StartHandlingConnection()
		{
			Task initializingTask = StartInitializingConnection();
			if (initializingTask != null)
			{
				FailOrContinueWith(initializingTask, antecedent => StartReadingNextRequest());
			}
			else
			{
				// With no initialization task there is no FailOrContinueWith to route errors, so a
				// fault from the first read is copied onto the handler task here.
				StartReadingNextRequest().ContinueWith(
					antecedent => TaskCompletionSource.TrySetException(antecedent.Exception.InnerExceptions),
					TaskContinuationOptions.OnlyOnFaulted);
			}
		}

		protected virtual Task StartInitializingConnection()
		{
			return null;
		}

		private Task StartReadingNextRequest()
		{
			return Task.Factory.StartNew(() => ReadNextRequest());
		}

		private void ReadNextRequest()
		{
			// Ends the loop once the handler task has completed in any way, such as a cancellation
			// or fault routed by FailOrContinueWith.
			if (TaskCompletionSource.Task.IsCompleted)
			{
				Logger.Trace("Stopping handling requests");
				return;
			}
			try
			{
				Logger.Trace("Starting handling next request");

				TRequest request = ReadDataStructure<TRequest>();

				Task requestTask = StartHandlingRequest(request);
				Logger.Trace("Task is running");

				// The next read starts from this continuation, on the thread that completed
				// requestTask, so requests on one connection are handled one after another.
				FailOrContinueWith(requestTask, _ =>
					{
						Logger.Trace("Finished handling request");
						ReadNextRequest();
					});
			}
			catch (SocketException socketException)
			{
				// These cases end the handler normally instead of faulting it; only other socket
				// errors are rethrown.
				if (_connectionClosedErrorCodes.Contains(socketException.ErrorCode))
				{
					Logger.DebugException(socketException, "Socket connection to {0} closed with a Socket Exception; handler completing", Socket.RemoteEndPoint);
					TaskCompletionSource.TrySetResult(null);
				}
				else if (socketException.ErrorCode == SocketErrorTimeout)
				{
					Logger.Warn("Timeout reading from connection to {0}; terminating handler", Socket.RemoteEndPoint);
					TaskCompletionSource.TrySetResult(null);
				}
				else
				{
					Logger.DebugException(socketException, "Dumping socket exception for diagnosis.");
					throw;
				}
			}
			catch (SocketConnectionClosedException sce)
			{
				Logger.DebugException(sce, "Socket connection to {0} closed with a Socket Connection Closed Exception; handler completing",
					Socket == null || Socket.RemoteEndPoint == null ? "unknown" : Socket.RemoteEndPoint.ToString());
				TaskCompletionSource.TrySetResult(null);
			}
			catch (System.Exception e)
			{
				Logger.DebugException(e, "Dumping generic exception for diagnosis.");
				throw;
			}
		}
	}
}
