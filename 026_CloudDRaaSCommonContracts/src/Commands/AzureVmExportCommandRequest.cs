/*
 * Wraps an Azure VM export request as a command and takes its core and agent from that request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Cloud.DRaaS.Common.Contracts.Export.Azure;

namespace Cloud.DRaaS.Common.Contracts.Commands
{
	[DataContract]
	public class AzureVmExportCommandRequest : ICommandRequest
	{
		[DataMember]
		public string CommandId { get; set; }
		[DataMember]
		public AzureVmExportGeneralRequest ExportRequest { get; set; }
		[DataMember]
		public int? PreferredNodeNumber { get; set; }
		/// <summary>
		/// Reads through ExportRequest, so ExportRequest must be set before CoreId or AgentIds is
		/// read.
		/// </summary>
		public Guid CoreId => ExportRequest.CoreId;
		public IEnumerable<Guid> AgentIds => Enumerable.Repeat(ExportRequest.AgentId, 1);
	}
}
