/*
 * Turns a transmit request into a ready session. The requested name is resolved to a path, a
 * session is built with a new Guid, and the session is initialized so its file is opened, sized
 * and hashed before it is returned.
 */
using System;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Hash;

namespace Replay.Common.Implementation.FileTransferring
{
	public class FileTransmitSessionFactory : IFileTransmitSessionFactory
	{
		public FileTransmitSessionFactory(IFileNameResolver fileNameResolver, IHashCalculator hashCalculator)
		{
			_fileNameResolver = fileNameResolver;
			_hashCalculator = hashCalculator;
		}

		public IFileTransmitSession Create(FileTransmitRequest fileTransmitRequest)
		{
			var fileName = _fileNameResolver.ResolveFileName(fileTransmitRequest.FileName);
			var sessionId = Guid.NewGuid();
			var session = CreateFileTransmitSessionInternal(fileTransmitRequest, sessionId, fileName);

			try
			{
				// If Initialize throws, for example because the file does not exist, the session
				// is disposed to close any stream it opened, and the exception is rethrown.
				session.Initialize();
				return session;
			}
			catch (Exception)
			{
				session.Dispose();
				throw;
			}
		}

		private IFileTransmitSession CreateFileTransmitSessionInternal(FileTransmitRequest fileTransmitRequest, Guid sessionId, string fileName)
		{
			return new FileTransmitSession(sessionId, fileName, _hashCalculator);
		}

		private readonly IFileNameResolver _fileNameResolver;
		private readonly IHashCalculator _hashCalculator;
	}
}
