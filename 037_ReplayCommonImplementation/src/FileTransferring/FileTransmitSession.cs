using System;
using Replay.Localization.Base.Contracts;
using Replay.Common.Contracts.Hash;
using System.IO;
using Replay.Common.Contracts.FileTransferring;

namespace Replay.Common.Implementation.FileTransferring
{
	/// <summary>
	/// Serves one file for download in caller-sized reads. Initialize must run before
	/// ContinueTransmitFile.
	/// </summary>
	public class FileTransmitSession : IFileTransmitSession
	{
		public FileTransmitSession(Guid id, string filePath, IHashCalculator hashCalculator)
		{
			// Creation counts as activity, so the session is not expired before its first read.
			Tickle();

			_filePath = filePath;
			_hashCalculator = hashCalculator;

			Id = id;
		}

		public Guid Id
		{
			get;
			private set;
		}

		public ulong FileSize
		{
			get;
			private set;
		}

		public string MD5Hash
		{
			get;
			private set;
		}

		public DateTime LastActivity
		{
			get;
			private set;
		}

		public void Initialize()
		{
			_fileStream = OpenFile(_filePath);


			// Size and hash are taken once here. Changes to the file after Initialize are not
			// reflected in them.
			FileSize = (ulong)_fileStream.Length;
			MD5Hash = _hashCalculator.ComputeHashStringForStream(_fileStream);
			// Hashing leaves the position at the end, so rewind for the first chunk to start at
			// byte 0.
			_fileStream.Seek(0, SeekOrigin.Begin);
		}

		/// <summary>
		/// Reads a chunk of data from the file that requested to be transmitted and returns it.
		/// </summary>
		/// <param name="bytesToRead">
		/// The number of bytes to read.
		/// </param>
		/// <returns>
		/// A stream that contains data that was retrieved from the file that is being transmitted.
		/// The size of this stream is at most <paramref name="bytesToRead"/>.
		/// </returns>
		public Stream ContinueTransmitFile(uint bytesToRead)
		{
			Tickle();

			var memoryStream = new MemoryStream((int)bytesToRead);
			var buffer = new byte[(int)bytesToRead];

			// A single Read must return exactly bytesToRead bytes; a short read fails the call.
			// Callers must never ask for bytes past the end of the file.
			if (_fileStream.Read(buffer, 0, (int)bytesToRead) != bytesToRead)
			{
				throw new InvalidOperationException(SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.ErrorReadingFile, _filePath));
			}

			memoryStream.Write(buffer, 0, (int)bytesToRead);
			memoryStream.Flush();
			// Rewound so the caller reads the chunk from its first byte.
			memoryStream.Seek(0, SeekOrigin.Begin);

			return memoryStream;
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (!disposing)
			{
				return;
			}

			if (_fileStream != null)
			{
				_fileStream.Dispose();
				_fileStream = null;
			}
		}

		protected virtual Stream OpenFileInternal(string filePath)
		{
			return File.OpenRead(filePath);
		}

		private Stream OpenFile(string filePath)
		{
			if (!File.Exists(filePath))
			{
				throw new InvalidOperationException(SafeFormatter.Format(FileTransferringLocalization.Culture, FileTransferringLocalization.FileDoesNotExist, filePath));
			}

			return OpenFileInternal(filePath);
		}

		private void Tickle()
		{
			LastActivity = DateTime.UtcNow;
		}

		private readonly string _filePath;
		private readonly IHashCalculator _hashCalculator;
		private Stream _fileStream;
	}
}
