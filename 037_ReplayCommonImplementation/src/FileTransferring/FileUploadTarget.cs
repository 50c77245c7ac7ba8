using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts.FileTransferring;
using Replay.ServiceHost.Implementation.Services;
using Replay.Common.Containers.Implementation.Collections;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.FileTransferring
{
	/// <summary>
	/// Implements the FileUploadTarget I.E the service that remote clients will upload files to.
	/// </summary>
	public sealed class FileUploadTarget : BaseService, IFileUploadTarget
	{
		#region Constants

		/// <summary>
		/// The sleep time between polls for stale upload sessions.
		/// </summary>
		private const uint PollingInterval = 10000;

		/// <summary>
		/// The lifetime of upload sessions.
		/// </summary>
		private const uint SessionLifetime = 300000;

		#endregion

		#region Constructors

		/// <summary>
		/// Instantiates the FileUploadTarget.
		/// </summary>
		public FileUploadTarget(IFileReceiveSessionFactory fileUploadSessionFactory)
		{
			// The target owns every session the factory returns. Each one is disposed on end, on
			// cancel, on expiry or when the target is disposed.
			_fileUploadSessionFactory = fileUploadSessionFactory;

			// The monitor runs until Dispose cancels this token source. The token passed here only
			// prevents a start that is already cancelled.
			_monitorSessionsTask = Task.Factory.StartNew(MonitorSessions, _cancellationTokenSource.Token);
		}

		#endregion

		#region IFileUploadFileService Implementation

		/// <summary>
		/// The session constructor already creates the destination file. The returned id is the
		/// caller's only handle to it.
		/// </summary>
		public FileReceiveResponse StartNewUploadSession(FileReceiveRequest fileUploadRequest)
		{
			var fileUploadSession = _fileUploadSessionFactory.Create(fileUploadRequest);
			_fileUploadSessions.Add(fileUploadSession);

			return new FileReceiveResponse
			{
				FileReceiveSessionId = fileUploadSession.Id.ToString()
			};
		}

		/// <summary>
		/// Writes a chunk of data to a file on the local filesystem.
		/// </summary>
		/// <param name="uploadSessionId">
		/// The upload session that was returned from the <see cref="StartNewUploadSession"/>.
		/// </param>
		/// <param name="dataSize">
		/// The number of bytes to write.
		/// </param>
		/// <param name="dataStream">
		/// The stream that contains the data to write to the file.
		/// </param>
		public void ContinueUploadFile(Guid uploadSessionId, ulong dataSize, Stream dataStream)
		{
			// The read lock keeps the monitor from removing and disposing the session while the
			// chunk is written.
			using (_fileUploadSessions.LockForRead())
			{
				var fileUploadSession = _fileUploadSessions.SingleOrDefault(x => x.Id == uploadSessionId);
				if (fileUploadSession != null)
				{
					// Also refreshes the session's LastActivity, keeping it alive against the
					// monitor.
					fileUploadSession.ContinueReceiveFile(dataSize, dataStream);
					return;
				}

				throw new ArgumentException(
					SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.SessionWithIdHasNotBeenFound, uploadSessionId),
					"uploadSessionId");
			}
		}

		/// <summary>
		/// Makes the service aware that no more calls to <see cref="ContinueUploadFile"/> will be made.
		/// </summary>
		/// <param name="uploadSessionId">
		/// The upload session that was returned from the <see cref="StartNewUploadSession"/>.
		/// </param>
		public void EndUploadFile(Guid uploadSessionId)
		{
			using (_fileUploadSessions.LockForWrite())
			{
				var fileUploadSession = _fileUploadSessions.SingleOrDefault(x => x.Id == uploadSessionId);
				if (fileUploadSession != null)
				{
					// This runs before removal. If the hash check throws, the session stays
					// registered until the monitor expires it.
					fileUploadSession.FinishReceiveFile();
					_fileUploadSessions.Remove(fileUploadSession);
					fileUploadSession.Dispose();
					return;
				}

				throw new ArgumentException(
					SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.SessionWithIdHasNotBeenFound, uploadSessionId),
					"uploadSessionId");
			}
		}

		/// <summary>
		/// Makes the service aware that no more calls to <see cref="ContinueUploadFile"/> will be made.  Unlike
		/// <see cref="EndUploadFile"/> it will delete the file that was receiving data.
		/// </summary>
		/// <param name="uploadSessionId">
		/// The upload session that was returned from the <see cref="StartNewUploadSession"/>.
		/// </param>
		public void CancelUploadFile(Guid uploadSessionId)
		{
			using (_fileUploadSessions.LockForWrite())
			{
				var fileUploadSession = _fileUploadSessions.SingleOrDefault(x => x.Id == uploadSessionId);
				if (fileUploadSession != null)
				{
					// The partial file is deleted before the session is removed and disposed.
					fileUploadSession.CancelReceiveFile();
					_fileUploadSessions.Remove(fileUploadSession);
					fileUploadSession.Dispose();

					return;
				}

				throw new ArgumentException(
					SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.SessionWithIdHasNotBeenFound, uploadSessionId),
					"uploadSessionId");
			}
		}

		#endregion

		#region IDisposable Overrides

		/// <summary>
		/// Order matters: sessions are disposed, the monitor is stopped, the token source is
		/// released, then the base class is disposed.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_fileUploadSessions != null)
				{
					using (_fileUploadSessions.LockForWrite())
					{
						// Dispose session objects
						foreach (var fileUploadSession in _fileUploadSessions)
						{
							fileUploadSession.Dispose();
						}

						// Remove all session objects
						_fileUploadSessions.Clear();
					}

					// Dispose upload session container
					_fileUploadSessions.Dispose();
					_fileUploadSessions = null;
				}

				// Signal the monitoring task to stop
				if (_cancellationTokenSource != null)
				{
					_cancellationTokenSource.Cancel();
				}

				// Wait for the monitoring task to stop
				if (_monitorSessionsTask != null)
				{
					_monitorSessionsTask.WaitForCompletionStatus();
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
			// The base class is disposed in every case, whether disposing is true or false.
			base.Dispose(disposing);
		}

		#endregion

		#region Private Helpers

		/// <summary>
		/// Monitors all upload sessions and times out those that have "expired".
		/// </summary>
		private void MonitorSessions()
		{
			// Each pass drops sessions idle for longer than 5 min (300000 ms), then waits up to 10
			// s (10000 ms) or until cancelled.
			while (!_cancellationTokenSource.IsCancellationRequested)
			{
				using (_fileUploadSessions.LockForWrite())
				{
					// Look for dead upload sessions
					var deadSessions =
						from session in _fileUploadSessions
						where (DateTime.UtcNow - session.LastActivity) > new TimeSpan(0, 0, 0, 0, (int)SessionLifetime)
						select session;

					// Remove dead upload sessions
					foreach (var session in deadSessions.ToList())
					{
						// Removing is allowed here because the loop runs over a ToList snapshot,
						// not the live query.
						_fileUploadSessions.Remove(session);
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
		/// All pending file upload sessions.
		/// </summary>
		/// <remarks>This field will be disposed in the Dispose() method. To make sure all sessions eventually
		/// are disposed, we must always acquire the write lock before modifying this container.</remarks>
		private ConcurrentList<IFileReceiveSession> _fileUploadSessions = new ConcurrentList<IFileReceiveSession>();

		private readonly IFileReceiveSessionFactory _fileUploadSessionFactory;

		private Task _monitorSessionsTask;

		#endregion
	}
}
