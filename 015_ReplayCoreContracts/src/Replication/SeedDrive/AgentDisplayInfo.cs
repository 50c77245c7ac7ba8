/*
 * Pairs an agent's id, kept as a string rather than a Guid, with the name to display for it.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Replication.SeedDrive
{
	[DataContract( Name = "agentDisplayInfo", Namespace = CoreServiceContractVersion.Namespace )]
   	public class AgentDisplayInfo
   	{
		[DataMember(Name = "id")]
		public string Id { get; set; }

		[DataMember(Name = "displayName")]
		public string DisplayName { get; set; }
   	}
}
