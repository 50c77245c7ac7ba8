using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.FileTransferring
{
	/// <summary>
	/// Implements a FileTransfer target.
	/// </summary>
	public sealed class FileDownloadTarget : IFileDownloadTarget
	{
		#region Constants

		/// <summary>
		/// The sleep time between polls for stale transmit sessions.
		/// </summary>
		private const uint PollingInterval = 10000;

		/// <summary>
		/// The lifetime of transmit sessions.
		/// </summary>
		private const uint SessionLifetime = 300000;

		#endregion

		#region Constructors

		/// <summary>
		/// Instantiates the FileDownloadTarget.
		/// </summary>
		public FileDownloadTarget(IFileTransmitSessionFactory fileTransmitSessionFactory)
		{
			// The target owns every session the factory returns. Each one is disposed here on end,
			// on cancel, on expiry by the monitor, or when the target is disposed.
			_fileTransmitSessionFactory = fileTransmitSessionFactory;

			// The monitor runs for the whole life of the target and stops only when Dispose
			// cancels this token source. Passing the token to StartNew only skips the start if it
			// is already cancelled.
			_monitorSessionsTask = Task.Factory.StartNew(MonitorSessions, _cancellationTokenSource.Token);
		}

		#endregion

		#region IFileTransmitSessionHost Implementation

		/// <summary>
		/// Creates and registers a session and returns the id, size and hash that the downloader
		/// needs to read and verify the file. If the factory throws, nothing is registered.
		/// </summary>
		public FileTransmitResponse StartNewFileTransmitSession(FileTransmitRequest fileTransmitRequest)
		{
			var fileTransmitSession = _fileTransmitSessionFactory.Create(fileTransmitRequest);
			// Add will throw an exception if the collection is being disposed
			_fileTransmitSessions.Add(fileTransmitSession);

			return new FileTransmitResponse
			{
				FileSize = fileTransmitSession.FileSize,
				FileTransmitSessionId = fileTransmitSession.Id.ToString(),
				MD5Hash = fileTransmitSession.MD5Hash
			};
		}

		/// <summary>
		/// Reads a chunk of data from a file that is being transmitted.
		/// </summary>
		/// <param name="fileTransmitSessionId">
		/// The transmit session that was returned from the <see cref="StartNewFileTransmitSession"/>.
		/// </param>
		/// <param name="bytesToRead">
		/// The number of bytes to read.
		/// </param>
		/// <returns>
		/// A stream that contains data that was retrieved from the file that is being transmitted.
		/// The size of this stream is at most <paramref name="bytesToRead"/>.
		/// </returns>
		public Stream ContinueTransmitFile(Guid fileTransmitSessionId, uint bytesToRead)
		{
			// The read lock keeps writers, including the expiry monitor, from removing and
			// disposing the session while this chunk is read.
			using (_fileTransmitSessions.LockForRead())
			{
				// SingleOrDefault throws rather than picking one if two sessions ever shared an
				// id.
				var transmitSession = _fileTransmitSessions.SingleOrDefault(x => x.Id == fileTransmitSessionId);
				if (transmitSession != null)
				{
					return transmitSession.ContinueTransmitFile(bytesToRead);
				}

				// An unknown id, an ended id and an expired id all produce this same exception.
				throw new ArgumentException(
					SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.SessionWithIdHasNotBeenFound, fileTransmitSessionId),
					"fileTransmitSessionId");
			}
		}

		/// <summary>
		/// Makes the service aware that no more calls to <see cref="ContinueTransmitFile"/> will be made.
		/// </summary>
		/// <param name="fileTransmitSessionId">
		/// The transmit session that was returned from the <see cref="StartNewFileTransmitSession"/>.
		/// </param>
		public void EndTransmitFile(Guid fileTransmitSessionId)
		{
			// Under the write lock, removal and disposal happen together, so no chunk read can run
			// on a disposed session.
			using (_fileTransmitSessions.LockForWrite())
			{
				var fileTransmitSession = _fileTransmitSessions.SingleOrDefault(x => x.Id == fileTransmitSessionId);
				if (fileTransmitSession != null)
				{
					// The session is removed before it is disposed, so no later lookup can return
					// a disposed session.
					_fileTransmitSessions.Remove(fileTransmitSession);
					fileTransmitSession.Dispose();
					return;
				}

				throw new ArgumentException(
					SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.SessionWithIdHasNotBeenFound, fileTransmitSessionId),
					"fileTransmitSessionId");
			}
		}

		/// <summary>
		/// Makes the service aware that no more calls to <see cref="ContinueTransmitFile"/> will be made.  Unlike
		/// <see cref="EndTransmitFile"/> it will not keep the updated timestamp of the transmit file request.
		/// </summary>
		/// <param name="fileTransmitSessionId">
		/// The transmit session that was returned from the <see cref="StartNewFileTransmitSession"/>.
		/// </param>
		public void CancelTransmitFile(Guid fileTransmitSessionId)
		{
			using (_fileTransmitSessions.LockForWrite())
			{
				var fileTransmitSession = _fileTransmitSessions.SingleOrDefault(x => x.Id == fileTransmitSessionId);
				if (fileTransmitSession != null)
				{
					_fileTransmitSessions.Remove(fileTransmitSession);
					fileTransmitSession.Dispose();
					return;
				}

				throw new ArgumentException(
					SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.SessionWithIdHasNotBeenFound, fileTransmitSessionId),
					"fileTransmitSessionId");
			}
		}

		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// Disposes the FileDownloadTarget.
		/// </summary>
		public void Dispose()
		{
			// After the first Dispose this field is null, so repeated calls skip this block.
			if (_fileTransmitSessions != null)
			{
				using (_fileTransmitSessions.LockForWrite())
				{
					// Dispose session objects
					foreach (var transmitSession in _fileTransmitSessions)
					{
						transmitSession.Dispose();
					}

					// Remove all session objects
					_fileTransmitSessions.Clear();
				}

				// Dispose transmit session container
				_fileTransmitSessions.Dispose();
				_fileTransmitSessions = null;
			}

			// Signal the monitoring task to stop
			if (_cancellationTokenSource != null)
			{
				// Cancelling also signals the token's wait handle. The monitor then wakes from its
				// polling wait instead of sleeping for up to 10 s.
				_cancellationTokenSource.Cancel();
			}

			// Wait for the monitoring task to stop
			if (_monitorSessionsTask != null)
			{
				try
				{
					// Wait until the monitor loop has exited, so the token source is not disposed
					// while the monitor still reads it.
					_monitorSessionsTask.Wait();
				}
				// This exception is expected if the task has been cencelled
				catch
				{
				}

				_monitorSessionsTask.Dispose();
				_monitorSessionsTask = null;
			}

			// Dispose cancellation source
			if (_cancellationTokenSource != null)
			{
				_cancellationTokenSource.Dispose();
				_cancellationTokenSource = null;
			}
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Monitors all transmit sessions and times out those that have "expired".
		/// </summary>
		private void MonitorSessions()
		{
			// Each pass drops sessions idle for longer than SessionLifetime (300000 ms = 5 min),
			// then waits PollingInterval (10000 ms = 10 s). An idle session can survive up to
			// about 5 min 10 s.
			while (!_cancellationTokenSource.IsCancellationRequested)
			{
				// The write lock is needed because sessions are removed and disposed inside this
				// block.
				using (_fileTransmitSessions.LockForWrite())
				{
					// Look for dead transmit sessions
					var deadSessions =
						(from session in _fileTransmitSessions
						 where (DateTime.UtcNow - session.LastActivity) > new TimeSpan(0, 0, 0, 0, (int)SessionLifetime)
						 select session).ToList();

					// Remove dead transmit sessions
					foreach (var session in deadSessions)
					{
						// Removing is allowed here because deadSessions is a ToList snapshot, not
						// a live query over the container.
						_fileTransmitSessions.Remove(session);
						session.Dispose();
					}
				}

				// Wait for the signal or for the next time to evaluate
				_cancellationTokenSource.Token.WaitHandle.WaitOne(new TimeSpan(0, 0, 0, 0, (int)PollingInterval));
			}
		}

		#endregion

		#region Private Members

		/// <summary>
		/// Used for signalling shutdown
		/// </summary>
		private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

		/// <summary>
		/// All pending file transmit sessions.
		/// </summary>
		/// <remarks>This field will be disposed in the Dispose() method. To make sure all sessions eventually
		/// are disposed, we must always acquire the write lock before modifying this container.</remarks>
		private ConcurrentList<IFileTransmitSession> _fileTransmitSessions = new ConcurrentList<IFileTransmitSession>();

		private readonly IFileTransmitSessionFactory _fileTransmitSessionFactory;

		private Task _monitorSessionsTask;

		#endregion
	}
}
