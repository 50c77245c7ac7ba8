/*
 * Describes an export of one agent's recovery points on one core, for the window from UtcStartDate
 * to UtcEndDate, to a cloud archive location, as a data contract.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.Archive;
using Replay.Core.Contracts.Backup;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class ArchiveExportCommandRequest : ICommandRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public Guid AgentId { get; set; }
		[DataMember]
		public Guid CoreId { get; set; }
		[DataMember]
		public DateTime UtcStartDate { get; set; }
		[DataMember]
		public DateTime UtcEndDate { get; set; }
		[DataMember]
		public CloudArchiveLocation Location { get; set; }
		[DataMember]
		public bool BuildChain { get; set; }
		[DataMember]
		public SegmentRecycleAction RecycleAction { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// This is not a DataMember: it is rebuilt from AgentId as a single-item sequence on each
		/// read, so it never travels on the wire.
		/// </summary>
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(AgentId, 1);
	}
}
