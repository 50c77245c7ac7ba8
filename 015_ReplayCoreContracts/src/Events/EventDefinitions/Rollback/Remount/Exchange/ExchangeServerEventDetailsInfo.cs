/*
 * Holds details for Exchange server events. They are tied to one agent and one job and carry
 * counts of processed and excluded services.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Exchange
{
	[DataContract(Name = "exchangeServerEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class ExchangeServerEventDetailsInfo : EventDetailsInfo
	{
		public ExchangeServerEventDetailsInfo(System.Guid agentId, System.Guid jobId)
		{
			// AgentIds is a one-element collection holding the given agent. Both counters stay
			// zero until a caller sets them.
			AgentIds = new AgentIdsCollection { agentId };
			JobId = jobId;
		}

		[DataMember(Name = "processedServices")]
		public int ProcessedServices { get; set; }

		[DataMember(Name = "excludedServices")]
		public int ExcludedServices { get; set; }
	}
}
