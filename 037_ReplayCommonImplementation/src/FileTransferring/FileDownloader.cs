using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Replay.Common.Contracts;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Hash;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.FileTransferring
{
	/// <summary>
	/// Pulls a remote file through an IFileDownloadTarget in chunks, writes it to a local path and
	/// checks it against the MD5 hash the target reports.
	/// </summary>
	public class FileDownloader : IFileDownloader
	{
		/// <summary>
		/// 131072 bytes = 128 KiB, the most requested in one ContinueTransmitFile call.
		/// </summary>
		public const uint BytesPerRead = 131072;

		#region Constructors

		/// <summary>
		/// Instantiates the FileDownloader.
		/// </summary>
		public FileDownloader(IFileDownloadTarget fileDownloadTarget, IHashCalculator hashCalculator)
		{
			_fileDownloadTarget = fileDownloadTarget;
			_hashCalculator = hashCalculator;
		}

		#endregion

		#region IFileDownloader implementation

		public Task StartDownloadFile(FileTransmitRequest fileTransmitRequest, string filePath, CancellationToken cancellationToken, ProgressCallback progressCallback)
		{
			// The token passed here only skips work that has not started yet. After that,
			// cancellation is checked before each chunk.
			return Task.Factory.StartNew(() =>
			{
				DownloadFileInternal(fileTransmitRequest, filePath, cancellationToken, progressCallback);
			}, cancellationToken);
		}

		/// <summary>
		/// Reads the contents of a remote file from the service wrapped by the download target
		/// and writes them to the file located at <paramref name="filePath"/>.
		/// </summary>
		/// <param name="fileTransmitRequest">
		/// Contains the remote file name.
		///</param>
		///<param name="filePath">
		/// The local file to write the downloaded data to.
		/// </param>
		/// <param name="cancellationToken">
		/// Used for cancellation.
		/// </param>
		/// <param name="progressCallback">
		/// Called to report progress.
		/// </param>
		/// <exception cref="OperationCanceledException">
		/// On cancellation.
		/// </exception>
		/// <remarks>
		/// On error the destination file will be deleted.
		/// </remarks>
		private void DownloadFileInternal(FileTransmitRequest fileTransmitRequest, string filePath, CancellationToken cancellationToken, ProgressCallback progressCallback)
		{
			// Any existing file at the destination is replaced, even if the download then fails.
			if (File.Exists(filePath))
			{
				File.Delete(filePath);
			}

			// Any failure here, including cancellation and a hash mismatch, deletes the
			// destination file and rethrows.
			try
			{
				var fileTransmitResponse = _fileDownloadTarget.StartNewFileTransmitSession(fileTransmitRequest);

				using (var fileStream = File.Create(filePath))
				{
					// Guid.Parse throws on a malformed id. The catch below then removes the file
					// that was just created.
					var transmitSessionId = Guid.Parse(fileTransmitResponse.FileTransmitSessionId);

					// Truncate the transfer file to match the source file.
					fileStream.SetLength((long)fileTransmitResponse.FileSize);

					// This is how much we still have to write before we hit EOF
					var bytesRemainingToWrite = fileTransmitResponse.FileSize;
					var bytesWritten = (ulong)0;

					// Write all.
					while (bytesRemainingToWrite > 0)
					{
						// Is this a cancelled download?
						if (cancellationToken.IsCancellationRequested)
						{
							// Do not wait for end transmit
							_fileDownloadTarget.CancelTransmitFile(transmitSessionId);

							cancellationToken.ThrowIfCancellationRequested();
						}

						// While we are allowed to read less bytes, we will try to read BytesPerRead bytes
						var bytesToRead = BytesPerRead;

						// If there are less then that let
						if (bytesRemainingToWrite < bytesToRead)
						{
							// This fits in uint because it is below BytesPerRead here. Example: a
							// 300000-byte file is read as 131072, 131072 and then 37856 bytes.
							bytesToRead = (uint)bytesRemainingToWrite;
						}

						using (var stream = _fileDownloadTarget.ContinueTransmitFile(transmitSessionId, bytesToRead))
						{
							// Boundry condition: Ran out of data too soon.
							var buffer = new byte[bytesToRead];
							var bytesStillToRead = bytesToRead;
							var bytesAlreadyRead = 0U;

							// Stream.Read may return fewer bytes than requested, so keep reading
							// until the chunk is full.
							while (bytesAlreadyRead < bytesToRead)
							{
								var bytesRead = (uint)stream.Read(buffer, (int)bytesAlreadyRead, (int)bytesStillToRead);

								// Zero means the stream ended before bytesToRead bytes arrived.
								// This is treated as a failed download.
								if (bytesRead == 0)
								{
									throw new InvalidOperationException(SafeFormatter.Format(
										FileTransferringLocalization.Culture,
										FileTransferringLocalization.ErrorDownloadingFile,
										fileTransmitRequest.FileName)
										);
								}

								bytesAlreadyRead += bytesRead;
								bytesStillToRead -= bytesRead;
							}

							fileStream.Write(buffer, 0, (int)bytesToRead);
						}

						bytesWritten += bytesToRead;
						bytesRemainingToWrite -= bytesToRead;

						// Send progress up the chain
						if (progressCallback != null)
						{
							// Reports the cumulative bytes and the total size after each chunk, on
							// the download task's thread.
							progressCallback(bytesWritten, fileTransmitResponse.FileSize);
						}
					}

					// Tell the service that we are done receiving data
					_fileDownloadTarget.EndTransmitFile(transmitSessionId);

					// Make sure the file is completely written
					fileStream.Flush();

					// Make sure we are positioned at the beginning of the file
					fileStream.Seek(0, SeekOrigin.Begin);

					// Compare the MD5 hash of what we transfered with the md5 hash of the original file
					if (string.Compare(
						_hashCalculator.ComputeHashStringForStream(fileStream),
						fileTransmitResponse.MD5Hash, StringComparison.OrdinalIgnoreCase) != 0)
					{
						// EndTransmitFile has already released the remote session. The catch below
						// deletes the local file.
						throw new InvalidOperationException(SafeFormatter.Format(
							FileTransferringLocalization.Culture,
							FileTransferringLocalization.FileAppearedToBeCorrupted,
							filePath
							));
					}
				}
			}
			catch
			{
				// Delete any partially written files
				if (File.Exists(filePath))
				{
					File.Delete(filePath);
				}

				// A bare throw keeps the original exception. An OperationCanceledException for
				// this token therefore ends the task as canceled.
				throw;
			}
		}

		#endregion

		#region Private Data

		private readonly IFileDownloadTarget _fileDownloadTarget;
		private readonly IHashCalculator _hashCalculator;

		#endregion
	}
}
