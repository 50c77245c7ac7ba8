/*
 * Remote replication child request that carries the rollup granularity cells; the Obsolete
 * attribute warns any code that still uses it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Input data for <see cref="Core.Jobs.RemoteReplicationRollupJob"/>.
	/// </summary>
	[DataContract(Name = "remoteReplicationRollupJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Obsolete("This class is left for deserialization of the old events only.")]
	public class RemoteReplicationRollupJobRequest : RemoteReplicationChildJobRequest
	{
		public RemoteReplicationRollupJobRequest()
		{
			// Starts empty for code that constructs it directly; data contract deserialization
			// skips constructors, so a missing member leaves the property null.
			this.GranularityCells = new List<RollupGranularityCell>();
		}

		[DataMember(Name = "granularityCells")]
		public IEnumerable<RollupGranularityCell> GranularityCells { get; set; }
	}
}
