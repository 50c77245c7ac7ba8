/*
 * Child request for a remote replication metadata update that carries agent info and the volume
 * image metadata to apply.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.RemoteReplicationUpdateMetadataJob"/>.
	/// </summary>
	[DataContract(Name = "remoteReplicationUpdateMetadataJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	public class RemoteReplicationUpdateMetadataJobRequest : RemoteReplicationChildJobRequest
	{
		public RemoteReplicationUpdateMetadataJobRequest()
		{
			this.MetadataInfo = new List<ReplicatedVolumeImageMetadataInfo>();
		}

		/// <summary>
		/// Has no DataMember, so only AgentInfo goes through the data contract; this list exists in
		/// memory only and starts empty through the constructor.
		/// </summary>
		public IEnumerable<ReplicatedVolumeImageMetadataInfo> MetadataInfo { get; set; }

		[DataMember(Name = "agentInfo")]
		public RemoteReplicatedAgentInfo AgentInfo { get; set; }
	}
}
