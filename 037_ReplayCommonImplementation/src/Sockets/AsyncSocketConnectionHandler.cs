/*
 * Provides the shared plumbing for handlers that serve one connected socket. A
 * TaskCompletionSource's task stands for the whole connection. Blocking and task-based helpers
 * read or write exactly the marshalled size of a structure through buffers from the allocator.
 * FailOrContinueWith chains one step to the next and routes any fault or cancellation into the
 * handler task. Subclasses start work in StartHandlingConnection and finish by completing
 * TaskCompletionSource; the constructor's continuation then clears Socket and disposes it.
 */
namespace Replay.Common.Implementation.Sockets
{
	using System;
	using System.Collections.Concurrent;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Threading.Tasks;
	using System.Net.Sockets;

	using Replay.Logging;
	using Replay.Common.Containers.Contracts.Buffers;
	using Replay.Common.Containers.Implementation.Buffers;
	using Replay.Common.Contracts.Sockets;


	public abstract class AsyncSocketConnectionHandler : ISocketConnectionHandler, IDisposable
	{
		// There is no way on Mono to get the size of a structure with variable-size arrays via the compile-time size of instruction
		private static readonly ConcurrentDictionary<Type, int> _typeSizesCache = new ConcurrentDictionary<Type, int>();
		private bool _disposed;

		protected AsyncSocketConnectionHandler(IBufferAllocator<byte> allocator, CancellationToken cancellationToken, ISocket socket)
		{
			CancellationToken = cancellationToken;
			Socket = socket;
			TaskCompletionSource = new TaskCompletionSource<object>();
			Allocator = allocator;

			// Whatever the outcome of the handler task, the socket is taken out of Socket before
			// it is disposed, so Dispose(bool) and later code see null rather than a closed
			// socket; a fault is logged with the remote endpoint, or "null" if none is known.
			TaskCompletionSource.Task
				.ContinueWith((antecedent) =>
				{
					ISocket closingSocket = Socket;
					Socket = null;
					if (antecedent.IsFaulted)
					{
						Logger.ErrorException(antecedent.Exception, "Error handling connection from '{0}'", (closingSocket != null) && (closingSocket.RemoteEndPoint != null) ? closingSocket.RemoteEndPoint.ToString() : "null");
					}
					if (closingSocket != null)
					{
						Logger.Debug("Closing socket {0}", closingSocket.RemoteEndPoint);
						closingSocket.Dispose();
					}
				}, TaskContinuationOptions.ExecuteSynchronously)
				.IgnoreExceptions();
		}

		public ISocket Socket { get; private set; }

		public Task HandlerTask
		{
			get { return TaskCompletionSource.Task; }
		}

		protected TaskCompletionSource<object> TaskCompletionSource { get; private set; }

		protected CancellationToken CancellationToken { get; private set; }

		protected IBufferAllocator<byte> Allocator { get; private set; }

		protected abstract ILogger Logger { get; }

		public abstract void StartHandlingConnection();

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing && (!_disposed))
			{
				if (Socket != null)
				{
					Socket.Dispose();
					Socket = null;
				}
				_disposed = true;
			}
		}

		/// <summary>
		/// Blocks until size bytes have landed at the buffer's StartingOffset. On any failure the
		/// buffer is disposed before the exception is rethrown; on success the caller owns it and
		/// must dispose it.
		/// </summary>
		protected IBuffer<byte> ReceiveExactly(int size)
		{
			IBuffer<byte> buffer = Allocator.Get();
			try
			{
				Socket.ReceiveExactly(buffer.Block, (int)buffer.StartingOffset, size, SocketFlags.None);
			}
			catch
			{
				buffer.Dispose();
				throw;
			}
			return buffer;
		}

		protected void ReceiveExactly(byte[] buffer, int size)
		{
			Socket.ReceiveExactly(buffer, 0, size, SocketFlags.None);
		}

		protected virtual Task<IBuffer<byte>> StartReceiveExactly(int size)
		{
			IBuffer<byte> buffer = Allocator.Get();
			return StartReceiveExactly(buffer, size);
		}

		/// <summary>
		/// Only the AdHocBuffer wrapper is disposed, not the caller's array. Reading
		/// antecedent.Result rethrows a receive fault wrapped in AggregateException, so the
		/// returned task still faults.
		/// </summary>
		protected virtual Task StartReceiveExactly(byte[] receiveBuffer, int size)
		{
			var buffer = new AdHocBuffer<byte>(receiveBuffer);
			return StartReceiveExactly(buffer, size)

				// Force receiveBuffer to stay in scope until StartReceiveExactly() returns
				// ReSharper disable once ReturnValueOfPureMethodIsNotUsed
				.ContinueWith(antecedent => antecedent.Result.Dispose());
		}

		protected Task<T> StartReadingDataStructure<T>() where T : new()
		{
			// Marshal.SizeOf runs once per type and its result is cached, so T must be a type the
			// marshaller can size. The bytes are received, then DeserializeDataStructure reads T
			// from them and disposes the buffer.
			int size = _typeSizesCache.GetOrAdd(typeof(T), Marshal.SizeOf);
			return StartReceiveExactly(size).ContinueWith(antecedent => DeserializeDataStructure<T>(antecedent.Result));
		}

		protected T ReadDataStructure<T>() where T : new()
		{
			int size = _typeSizesCache.GetOrAdd(typeof(T), Marshal.SizeOf);
			var buffer = ReceiveExactly(size);
			return DeserializeDataStructure<T>(buffer);
		}

		protected Task StartWritingDataStructure<T>(T structure) where T : new()
		{
			int size = _typeSizesCache.GetOrAdd(typeof(T), Marshal.SizeOf);
			var buffer = Allocator.Get();
			try
			{
				buffer.WriteStructure(ref structure);
				return Socket.StartSend(buffer, size, SocketFlags.None)
					.ContinueWith(
						antecedent =>
						{
							// ReSharper disable once ReturnValueOfPureMethodIsNotUsed
							buffer.Dispose();
							// The buffer is disposed before the send's outcome is inspected, so it
							// is released whether the send succeeded or failed.
							antecedent.PropagateExceptions();
						},
						TaskContinuationOptions.ExecuteSynchronously);
			}
			catch
			{
				// Covers a synchronous throw from WriteStructure or StartSend, where no
				// continuation exists yet to release the buffer.
				buffer.Dispose();
				throw;
			}
		}

		protected void WriteDataStructure<T>(T structure) where T : new()
		{
			int size = _typeSizesCache.GetOrAdd(typeof(T), Marshal.SizeOf);
			using (var buffer = Allocator.Get())
			{
				buffer.WriteStructure(ref structure);
				Socket.Send(buffer.Block, (int)buffer.StartingOffset, size);
			}
		}

		/// <summary>
		/// Registers three mutually exclusive continuations on antecedent. Cancellation cancels the
		/// handler task, a fault passes antecedent's exception to it, and only a run to completion
		/// invokes continuation, whose task is returned for further chaining.
		/// </summary>
		protected Task FailOrContinueWith(Task antecedent, Action<Task> continuation)
		{
			antecedent.ContinueWith(_ =>
				{
					Logger.Warn("Handler task was cancelled due to a constituent task's cancellation");
					TaskCompletionSource.TrySetCanceled();
				},
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
			antecedent.ContinueWith(t =>
				{
					Logger.Error("Handler task was faulted due to a constituent task's failure");
					// ReSharper disable once PossibleNullReferenceException
					TaskCompletionSource.TrySetException(t.Exception);
				},
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously);

			var continuationTask = antecedent.ContinueWith(continuation,
				TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously);
			// When antecedent fails or is cancelled, continuationTask is itself cancelled by the
			// NotOn options, so this also runs. Every setter is a Try* call, so the first outcome
			// applied to the handler task is kept.
			continuationTask.ContinueWith(t =>
				{
					Logger.ErrorException(t.Exception, "Continuation faulted or was cancelled, so handler task will be as well");
					TaskCompletionSource.TrySetFromTask(t);
				},
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
			return continuationTask;
		}

		/// <summary>
		/// Same routing as the Action overload, but continuation starts a task of its own. Unwrap
		/// makes continuationTask end only when that inner task does, so the inner task's fault or
		/// cancellation also reaches the handler task.
		/// </summary>
		protected Task FailOrContinueWith(Task antecedent, Func<Task, Task> continuation)
		{
			antecedent.ContinueWith(_ =>
				{
					Logger.Warn("Handler task was cancelled due to a constituent task's cancellation");
					TaskCompletionSource.TrySetCanceled();
				},
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.ExecuteSynchronously);
			antecedent.ContinueWith(t =>
				{
					Logger.ErrorException(t.Exception, "Handler task was faulted due to a constituent task's failure");
					// ReSharper disable once PossibleNullReferenceException
					TaskCompletionSource.TrySetException(t.Exception);
				},
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously);

			var continuationTask = antecedent.ContinueWith(continuation,
				TaskContinuationOptions.NotOnFaulted | TaskContinuationOptions.NotOnCanceled | TaskContinuationOptions.ExecuteSynchronously).Unwrap();
			continuationTask.ContinueWith(t =>
				{
					Logger.ErrorException(t.Exception, "Continuation faulted or was cancelled, so handler task will be as well");
					TaskCompletionSource.TrySetFromTask(t);
				},
				TaskContinuationOptions.NotOnRanToCompletion | TaskContinuationOptions.ExecuteSynchronously);
			return continuationTask;
		}

		/// <summary>
		/// The buffer is disposed if starting the receive throws or the receive faults. Otherwise
		/// the buffer is passed on through the task's result, and the caller owns it.
		/// </summary>
		private Task<IBuffer<byte>> StartReceiveExactly(IBuffer<byte> buffer, int size)
		{
			try
			{
				return Socket.StartReceiveExactly(buffer, size, SocketFlags.None).ContinueWith(
					antecedent =>
					{
						if (antecedent.IsFaulted)
						{
							buffer.Dispose();
							antecedent.PropagateExceptions();
						}
						return buffer;
					},
					TaskContinuationOptions.ExecuteSynchronously);
			}
			catch
			{
				buffer.Dispose();
				throw;
			}
		}

		private static TRequest DeserializeDataStructure<TRequest>(IBuffer<byte> buffer)
		{
			using (buffer)
			{
				return buffer.ReadStructure<TRequest>();
			}
		}
	}
}
