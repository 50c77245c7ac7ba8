using System;
using System.Runtime.Serialization;

using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Replication
{
	/// <summary>
	/// Defines the data contract of a request to force replication of changes from an agent on a replica.
	/// </summary>
	[DataContract(Name = "forceReplicationRequest", Namespace = ApiNamespace.Namespace)]
	public class ForceReplicationRequest
	{
		/// <summary>
		/// Constructs a force replication request with empty agent and volume image collections.
		/// </summary>
		public ForceReplicationRequest()
		{
			// Agents has a private setter, so callers can only add to this instance, never replace
			// it. Both collections start empty rather than null, so callers can add to them right
			// away.
			Agents = new AgentIdsCollection();
            // ForcedVolumeImageIds has a public setter, so unlike Agents it may be replaced or set
            // to null after construction.
            ForcedVolumeImageIds = new StringCollection();
		}

		/// <summary>
		/// Gets or sets an identifier of the Core requiring the forced replication (slave Core).
		/// </summary>
		[DataMember(Name = "coreId")]
		public Guid CoreId { get; set; }

		/// <summary>
		/// Gets the identifiers of the agents for which replication requests should happen on the replica.
		/// </summary>
		[DataMember(Name = "agentsIds")]
		public AgentIdsCollection Agents { get; private set; }

		/// <summary>
		/// Gets or sets a value indicating whether the replica should analyze and remove orphan records (when they exist).
		/// </summary>
		[DataMember(Name = "forceFixOrphans")]
		public bool ForceFixOrphans { get; set; }

        /// <summary>
        /// Gets or sets the identifiers of the volume images whose replication is forced.
        /// </summary>
        [DataMember(Name = "forcedVolumeImageIds")]
        public StringCollection ForcedVolumeImageIds { get; set; }
    }
}
