using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Hash;

namespace Replay.Common.Implementation.FileTransferring
{
	/// <summary>
	/// Pushes a local file to an IFileUploadTarget in chunks. Its MD5 hash goes with the start
	/// request, and the receiver checks it when the upload ends.
	/// </summary>
	public class FileUploader : IFileUploader
	{
		/// <summary>
		/// 131072 bytes = 128 KiB per ContinueUploadFile call, the same chunk size the downloader
		/// uses.
		/// </summary>
		public const uint BytesPerRead = 131072;

		#region Constructors

		/// <summary>
		/// Instantiates the FileUploader.
		/// </summary>
		public FileUploader(IFileUploadTarget fileUploadTarget, IHashCalculator hashCalculator)
		{
			_fileUploadTarget = fileUploadTarget;
			_hashCalculator = hashCalculator;
		}

		#endregion

		#region IFileUploader Implementation

		public Task StartUploadFile(FileReceiveRequest fileUploadRequest, string targetFilePath, CancellationToken cancellationToken, ProgressCallback progressCallback)
		{
			return Task.Factory.StartNew(() =>
				{
					UploadFileInternal(fileUploadRequest, targetFilePath, cancellationToken, progressCallback);
				}, cancellationToken);
		}

		/// <summary>
		/// Opens and writes the contents of a file to the remote upload service.
		/// </summary>
		/// <param name="fileUploadRequest">
		/// A file upload request containing paramatereters needed by the remote upload service.
		/// </param>
		/// <param name="targetFilePath">
		/// Contains the path of the file that is to be uploaded.
		/// </param>
		/// <param name="cancellationToken">
		/// Used for cancelling the upload of the file.
		/// </param>
		/// <param name="progressCallback">
		/// Used for progress reporting.
		/// </param>
		private void UploadFileInternal(FileReceiveRequest fileUploadRequest, string targetFilePath, CancellationToken cancellationToken, ProgressCallback progressCallback)
		{
			// Open the file that is to be uploaded.
			using (var fileStream = File.OpenRead(targetFilePath))
			{
				// Compute the MD5 hash of the file.
				fileUploadRequest.MD5Hash = _hashCalculator.ComputeHashStringForStream(fileStream);

				// Reset the file position
				fileStream.Seek(0, SeekOrigin.Begin);

				// Remotely start a new upload session.
				var fileUploadResponse = _fileUploadTarget.StartNewUploadSession(fileUploadRequest);
				// Guid.Parse throws on a malformed id. The using block still closes the local
				// file.
				var fileReceiveSessionId = Guid.Parse(fileUploadResponse.FileReceiveSessionId);

				// This is how much we still have to transfer.
				var bytesRemaining = (ulong)fileStream.Length;
				var bytesWritten = (ulong)0;

				// While there is data left in the file.
				while (bytesRemaining > 0)
				{
					// Is this a cancelled upload?
					if (cancellationToken.IsCancellationRequested)
					{
						// Tells the receiver to delete its partial file, then throws
						// OperationCanceledException, which ends the task as canceled.
						_fileUploadTarget.CancelUploadFile(fileReceiveSessionId);
						cancellationToken.ThrowIfCancellationRequested();
					}

					// Transfer as much as we can.
					var bytesToWrite = BytesPerRead;

					// If there is less that the previous.
					if (bytesToWrite > bytesRemaining)
					{
						// This fits in uint because it is below BytesPerRead here. Example: a
						// 200000-byte file is sent as 131072 and then 68928 bytes.
						bytesToWrite = (uint)bytesRemaining;
					}

					// Actually write the data we read remotely and alert the world.
					try
					{
						var buffer = new byte[bytesToWrite];

						fileStream.Read(buffer, 0, (int)bytesToWrite);
						using (var memoryStream = new MemoryStream(buffer))
						{
							_fileUploadTarget.ContinueUploadFile(fileReceiveSessionId, bytesToWrite, memoryStream);
						}
					}
					catch (Exception)
					{
						// After any failure on a chunk, the remote session is cancelled rather
						// than left to expire, and the original exception propagates.
						_fileUploadTarget.CancelUploadFile(fileReceiveSessionId);
						throw;
					}

					bytesWritten += bytesToWrite;
					bytesRemaining -= bytesToWrite;

					// Send progress up the chain
					if (progressCallback != null)
					{
						// Reports the cumulative bytes sent against the local file's full length.
						progressCallback(bytesWritten, (ulong)fileStream.Length);
					}
				}

				// Allow cleanup.
				_fileUploadTarget.EndUploadFile(fileReceiveSessionId);
			}
		}

		#endregion

		#region Private Data

		private readonly IFileUploadTarget _fileUploadTarget;
		private readonly IHashCalculator _hashCalculator;

		#endregion
	}
}
