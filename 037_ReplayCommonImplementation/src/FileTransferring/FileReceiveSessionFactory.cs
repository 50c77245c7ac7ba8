/*
 * Creates upload receive sessions. Each gets a new random Guid as its id and the shared hash
 * calculator, which checks the finished file.
 */
using System;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Hash;

namespace Replay.Common.Implementation.FileTransferring
{
	public class FileReceiveSessionFactory : IFileReceiveSessionFactory
	{
		public FileReceiveSessionFactory(IHashCalculator hashCalculator)
		{
			_hashCalculator = hashCalculator;
		}

		public IFileReceiveSession Create(FileReceiveRequest fileUploadRequest)
		{
			// The session constructor already creates the destination file on disk.
			return new FileReceiveSession(Guid.NewGuid(), fileUploadRequest, _hashCalculator);
		}

		private readonly IHashCalculator _hashCalculator;
	}
}
