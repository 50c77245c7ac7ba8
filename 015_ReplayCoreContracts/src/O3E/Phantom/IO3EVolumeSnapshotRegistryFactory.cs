/*
 * Creates a snapshot registry bound to a session, repository, core id and metadata caching
 * service. Storage groups are created only when requested.
 */
using Replay.Common.O3E.Phantom.Contracts.Storage;
using Replay.Core.Contracts.O3E.Phantom.MetadataCaching;

namespace Replay.Core.Contracts.O3E.Phantom
{
	public interface IO3EVolumeSnapshotRegistryFactory
	{
		IO3EVolumeSnapshotRegistry Create(IO3ESession session, IO3ERepository repository, System.Guid coreId, IO3EMetadataCachingService metadataCachingService, bool createStorageGroups = false);
	}
}
