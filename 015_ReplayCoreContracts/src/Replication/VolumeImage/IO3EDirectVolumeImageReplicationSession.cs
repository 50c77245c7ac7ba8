/*
 * Adds to the base replication session stream negotiation between master and slave, snapshot
 * bitmap and scid setters, and remote snapshot and connection getters.
 */
using System.IO;
using Replay.Core.Contracts.O3E.Phantom;

namespace Replay.Core.Contracts.Replication.VolumeImage
{
	public interface IO3EDirectVolumeImageReplicationSession : IVolumeImageReplicationSessionBase
	{
		void O3EDirectNegotiateData(Stream requestFromMaster, Stream responseFromSlave);

		void SetSnapshotIndividualBitmap(Stream bitmap);

		void SetSnapshotFileScid(ulong scid);

		O3ERemoteSnapshotFileInfo GetRemoteSnapshotFileInfo();

		O3ERemoteConnectionDescription GetRepositoryConnectionDescription();
	}
}
