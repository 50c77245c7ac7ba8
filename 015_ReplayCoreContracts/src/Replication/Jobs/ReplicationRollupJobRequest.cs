using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication.Jobs
{
	/// <summary>
	/// Request info used to rollup and delete recovery points.
	/// </summary>
	[DataContract(Name = "replicationRollupJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
	[Obsolete("This class is left for deserialization of the old events only.")]
	public class ReplicationRollupJobRequest : ChildBackgroundJobRequest
	{
		public ReplicationRollupJobRequest()
		{
			this.GranularityCellsToRollup = new List<RollupGranularityCell>();
		}

		/// <summary>
		/// Gets or sets the granularity cells to rollup.
		/// </summary>
		/// <value>
		/// The granularity cells to rollup.
		/// </value>
		[DataMember(Name = "granularityCellsToRollup")]
		public IEnumerable<RollupGranularityCell> GranularityCellsToRollup { get; set; }

		/// <summary>
		/// Gets or sets the remote slave core id.
		/// </summary>
		/// <value>
		/// The id of the slave core.
		/// </value>
		[DataMember(Name = "slaveCoreId")]
		public Guid SlaveCoreId { get; set; }
	}
}
