using System;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	/// <summary>
	/// Interface implemented by managers of volume replication sessions.
	/// </summary>
	public interface IVolumeImageReplicationSessionManager
	{
		/// <summary>
		/// Raised when a volume is replicated.
		/// </summary>
		event EventHandler<VolumeImageReplicatedEventArgs> VolumeImageReplicated;

		/// <summary>
		/// Creates and adds to the collection of pending requests a new volume image replication session.
		/// </summary>
		/// <param name="request">The session request</param>
		/// <returns>The session</returns>
		IVolumeImageReplicationSession CreateNew(StartVolumeImageReplicationSessionRequest request);

		/// <summary>
		/// Creates and adds to the collection of pending requests a new direct volume image replication session.
		/// </summary>
		/// <param name="request">The session request</param>
		/// <returns>The session</returns>
		IO3EDirectVolumeImageReplicationSession CreateNewO3EDirect(StartO3EDirectVolumeImageReplicationSessionRequest request);

		/// <summary>
		/// Creates new recovery point metadata replication session
		/// </summary>
		/// <param name="parentSession">Parent session</param>
		/// <param name="request">Request for recovery point metadata replication session</param>
		/// <returns></returns>
		IVolumeImageReplicationSession CreateNewRecoveryPointMetadata(IParentReplicationSession parentSession, StartRecoveryPointMetadataReplicationSessionRequest request);

		/// <summary>
		/// Gets the session with the specified id.
		/// </summary>
		/// <param name="id">The session id</param>
		/// <returns>The session or null if not found</returns>
		IVolumeImageReplicationSessionBase Find(Guid id);

		/// <summary>
		/// Determines whether there exists a replication session for the specified agent.
		/// </summary>
		/// <param name="agentId">The agent id/param>
		/// <returns></returns>
		bool IsRunningForAgent(Guid agentId);

		/// <summary>
		/// Completes the specified session optionally committing changes
		/// </summary>
		/// <param name="session">The session</param>
		/// <param name="commit">Whether to commit changes</param>
		void CompleteSession(IVolumeImageReplicationSessionBase session, bool commit);

		/// <summary>
		/// Complete specified recovery point metadata replication session
		/// </summary>
		/// <param name="session">Session to complete</param>
		/// <param name="commit">True to commit, false to rollback session</param>
		void CompleteRecoveryPointMetadataReplicationSession(IRecoveryPointMetadataReplicationSession session, bool commit);
	}
}
