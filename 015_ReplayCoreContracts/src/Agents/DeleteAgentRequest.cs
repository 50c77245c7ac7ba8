/*
 * Options for deleting one agent: drop its recovery points, disable its volumes, keep tracking
 * changes. Members serialize under their property names.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Agents
{
	[DataContract(Name = "deleteAgentRequest", Namespace = WCFServiceModelConstants.Namespace)]
	public class DeleteAgentRequest
	{
		[DataMember]
		public bool DeleteRecoveryPoints { get; set; }

		[DataMember]
		public bool DisableAgentVolumes { get; set; }

		[DataMember]
		public bool KeepTrackingChanges { get; set; }
	}
}
