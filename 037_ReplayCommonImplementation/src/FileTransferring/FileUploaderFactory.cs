/*
 * Builds file uploaders. Each one pairs the upload target passed to Create with the one hash
 * calculator this factory keeps from its constructor.
 */
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Hash;

namespace Replay.Common.Implementation.FileTransferring
{
	public class FileUploaderFactory : IFileUploaderFactory
	{
		public FileUploaderFactory(IHashCalculator hashCalculator)
		{
			_hashCalculator = hashCalculator;
		}

		public IFileUploader Create(IFileUploadTarget fileUploadTarget)
		{
			return new FileUploader(fileUploadTarget, _hashCalculator);
		}

		private readonly IHashCalculator _hashCalculator;
	}
}
