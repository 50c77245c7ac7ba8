using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Provides ability to control specifically recovery point metadata replication session
	/// </summary>
	public interface IRecoveryPointMetadataReplicationSession
	{
		/// <summary>
		/// Commit or rollback completion
		/// </summary>
		/// <param name="commit">True to commit, false to rollback</param>
		void Complete(bool commit);
	}
}
