/*
 * Mounts or dismounts the databases in a RemountDatabases request asynchronously, each returning a
 * MountDismountResultsCollection. isMountBack defaults to false, and only dismount takes a
 * cancellation token.
 */
namespace Replay.Agent.Contracts.Rollback
{
	using System.Threading;
	using System.Threading.Tasks;
	using Replay.Common.Contracts.Rollback;

	public interface IDatabaseRemounter
	{
		Task<MountDismountResultsCollection> StartMount(RemountDatabases remountDatabases, bool isMountBack = false);

		Task<MountDismountResultsCollection> StartDismount(RemountDatabases remountDatabases, CancellationToken cancellationToken);
	}
}
