using System;
using System.Security.Cryptography;
using System.IO;
using Replay.Common.Contracts.Hash;
using Replay.Common.Contracts.FileTransferring;
using Replay.Localization.Base.Contracts;

namespace Replay.Common.Implementation.FileTransferring
{
	/// <summary>
	/// One incoming upload: writes received chunks to a file under the exchange libraries folder,
	/// then checks the result against the MD5 hash given at start.
	/// </summary>
	public sealed class FileReceiveSession : IFileReceiveSession
	{
		/// <summary>
		/// Root folder for all received files, under the common application data folder.
		/// </summary>
		private static readonly string _exchangeLibrariesPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
			@"RalriDor\ExchangeLibraries");

		private readonly string _filePath;
		private readonly string _hashMd5;
		private readonly IHashCalculator _hashCalculator;

		private Stream _fileStream;

		public FileReceiveSession(Guid id, FileReceiveRequest fileReceiveRequest, IHashCalculator hashCalculator)
		{
			// Creation counts as activity, so a new session is not expired before its first chunk.
			Tickle();
			Id = id;
			_hashMd5 = fileReceiveRequest.MD5Hash;
			_hashCalculator = hashCalculator;

			// Place the file in the exchange libraries folder; a full path must already lie inside that folder.
			_filePath = Path.GetFullPath(Path.Combine(_exchangeLibrariesPath, fileReceiveRequest.FileName));
			// Rejects names that resolve outside the root, such as "..\x" or an absolute path. The
			// trailing separator also rejects a sibling folder whose name merely starts with the
			// root's name. Case is ignored, as for Windows paths.
			if (!_filePath.StartsWith(_exchangeLibrariesPath + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase))
			{
				throw new InvalidOperationException("The file name must refer to a location inside the exchange libraries folder.");
			}

			if (_filePath.Contains("MR\\E20"))
			{
				_filePath = _filePath.Replace("MR\\E20", "Exchange20");
			}

			// Ensure all directories exist if the caller gave us a directory that dont exists
			if (!Directory.Exists(Path.GetDirectoryName(_filePath)))
			{
				Directory.CreateDirectory(Path.GetDirectoryName(_filePath));
			}

			// Open the file for writing
			_fileStream = File.Create(_filePath);
		}

		public Guid Id { get; private set; }

		public DateTime LastActivity { get; private set; }

		/// <summary>
		/// Reads a chunk of dataSize from the dataStream and writes it to the file that is being transfered.
		/// </summary>
		/// <param name="dataSize">Then number of bytes to write</param>
		/// <param name="dataStream">The data to write</param>
		public void ContinueReceiveFile(ulong dataSize, Stream dataStream)
		{
			// Each chunk refreshes LastActivity, which keeps the upload target's monitor from
			// expiring an active session.
			Tickle();
			var totalBytesToRead = dataSize;
			// The whole chunk is buffered, and the sizes are cast to int for Read, so dataSize
			// must stay below int.MaxValue.
			var buffer = new byte[totalBytesToRead];
			var bytesStillToRead = totalBytesToRead;
			var bytesAlreadyRead = 0U;

			while (bytesAlreadyRead < totalBytesToRead)
			{
				var bytesRead = (uint)dataStream.Read(buffer, (int)bytesAlreadyRead, (int)bytesStillToRead);

				// Fail if the stream ran out of data too soon
				if (bytesRead == 0)
				{
					throw new InvalidOperationException(SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.ErrorReadingStreamToWriteFile, _filePath));
				}

				bytesAlreadyRead += bytesRead;
				bytesStillToRead -= bytesRead;
			}

			// Data is appended at the current position, so chunks must arrive in file order.
			_fileStream.Write(buffer, 0, (int)bytesAlreadyRead);
		}

		/// <summary>
		/// Makes the service aware that no more calls to <see cref="ContinueReceiveFile"/> will be made.
		/// </summary>
		public void FinishReceiveFile()
		{
			// Make sure we are located at the beginning of the file
			_fileStream.Seek(0, SeekOrigin.Begin);

			// Compute the MD5 hash of the file.
			var md5 = _hashCalculator.ComputeHashStringForStream(_fileStream);

			// The stream is closed before the comparison so the file can be deleted if the hashes
			// differ.
			_fileStream.Close();

			// This is an ordinal, case-sensitive comparison. The hash in the request must match
			// this calculator's output exactly, letter case included.
			if (_hashMd5 != md5)
			{
				File.Delete(_filePath);

				throw new InvalidOperationException(SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.MdHashOfFileNotMatchesCorruptedWasDeleted, _filePath));
			}
		}

		/// <summary>
		/// Makes the service aware that no more calls to <see cref="ContinueReceiveFile"/> will be made.  Unlike
		/// <see cref="FinishReceiveFile"/> it will delete the file that was receiving data.
		/// </summary>
		public void CancelReceiveFile()
		{
			// After Close, a later Dispose on the same stream has no further effect.
			_fileStream.Close();

			File.Delete(_filePath);
		}

		public void Dispose()
		{
			if (_fileStream != null)
			{
				_fileStream.Dispose();
				_fileStream = null;
			}
		}

		private void Tickle()
		{
			LastActivity = DateTime.UtcNow;
		}

	}
}
