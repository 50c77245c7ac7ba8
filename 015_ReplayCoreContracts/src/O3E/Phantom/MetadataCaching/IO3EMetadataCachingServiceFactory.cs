/*
 * Creates a metadata caching service for one repository, given its id as a string and its path.
 */
using Replay.Common.O3E.Phantom.Contracts;

namespace Replay.Core.Contracts.O3E.Phantom.MetadataCaching
{
	public interface IO3EMetadataCachingServiceFactory
	{
		IO3EMetadataCachingService Create(string repositoryId, O3ERepositoryPath repositoryPath);
	}
}
