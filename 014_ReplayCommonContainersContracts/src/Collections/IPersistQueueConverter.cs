/*
 * Converts persistent queue storage written in the SourceVersion format.
 */
namespace Replay.Common.Containers.Contracts.Collections
{
	using System;

	public interface IPersistQueueConverter
	{
		Version SourceVersion { get; }

		void Convert(IPersistentQueueStorage storage);
	}
}
