/*
 * Builds file downloaders. Each one pairs the download target passed to Create with the one hash
 * calculator this factory keeps from its constructor.
 */
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Hash;

namespace Replay.Common.Implementation.FileTransferring
{
	public class FileDownloaderFactory : IFileDownloaderFactory
	{
		public FileDownloaderFactory(IHashCalculator hashCalculator)
		{
			_hashCalculator = hashCalculator;
		}

		public IFileDownloader Create(IFileDownloadTarget fileDownloadClient)
		{
			return new FileDownloader(fileDownloadClient, _hashCalculator);
		}

		private readonly IHashCalculator _hashCalculator;
	}
}
