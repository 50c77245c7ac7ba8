using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.RemoteReplicationTransferJob"/>.
	/// </summary>
	[DataContract(Name = "remoteReplicationTransferJobRequest")]
	public class RemoteReplicationTransferJobRequest : RemoteReplicationChildJobRequest
	{
	}
}
