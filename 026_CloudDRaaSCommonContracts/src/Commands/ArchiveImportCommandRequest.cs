/*
 * Wraps an archive import request as a command that names no core and no agents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.Archive;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class ArchiveImportCommandRequest : ICommandRequest
	{
		[DataMember]
		public ArchiveImportRequest ImportRequest { get; set; }
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// Both members are computed, not serialized: CoreId is always Guid.Empty and AgentIds is
		/// always empty.
		/// </summary>
		public Guid CoreId => Guid.Empty;
		public IEnumerable<Guid> AgentIds => Enumerable.Empty<Guid>();
	}
}
