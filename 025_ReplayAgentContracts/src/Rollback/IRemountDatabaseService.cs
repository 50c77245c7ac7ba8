/*
 * Starts a dismount or mount without returning results, which are read later through
 * GetRemountStatus; CancelRemount requests cancellation of the running one.
 */
namespace Replay.Agent.Contracts.Rollback
{
	using Replay.Common.Contracts.Rollback;

	public interface IRemountDatabaseService
	{
		void StartDismount(RemountDatabases remountDatabases);

		void StartMount(RemountDatabases remountDatabases);

		void CancelRemount();

		MountDismountStatus GetRemountStatus();
	}
}
