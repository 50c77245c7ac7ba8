using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Parent session that knows how to create a recovery point metadata replication session
	/// </summary>
	public interface IParentReplicationSession
	{
		/// <summary>
		/// Starts a new recovery point metadata replication session
		/// </summary>
		/// <param name="request"></param>
		/// <returns></returns>
		IVolumeImageReplicationSession StartNewRecoveryPointMetadataReplicationSession(StartRecoveryPointMetadataReplicationSessionRequest request);
	}
}
