/*
 * Returns RaidMetadata, either through a fetching call or a cached-result call.
 */
using Replay.Common.Contracts.Raid;

namespace Replay.Agent.Implementation.Raid
{
	public interface IRaidMetadataService
	{
		RaidMetadata GetMetadata();
		RaidMetadata GetCachedMetadata();
	}
}
