using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Replication.Cloud
{
    /// <summary>
    /// Data contract for the node service command request body
    /// </summary>
	[DataContract(Name = "forceCloudReplicationRequest", Namespace = CoreServiceContractVersion.Namespace)]
	public class ForceCloudReplicationRequest
	{
        /// <summary>
        /// Agents starts empty for locally built requests. Deserialized requests take the list only
        /// from the payload.
        /// </summary>
        public ForceCloudReplicationRequest()
        {
			this.Agents = new AgentIdsCollection();
        }
        
		/// <summary>
		/// The list of agents requested for replication
		/// </summary>
		[DataMember(Name = "agentsIds")]
		public AgentIdsCollection Agents { get; set; }
	}
}
