/*
 * Defines the payload for Exchange events that concern one agent, tying each event to that agent
 * through the inherited AgentIds collection.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Exchange
{
	/// <summary> 
	/// Detailed information for exchange related events
	/// </summary>
	[DataContract(Name = "exchangeEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
	public class ExchangeEventDetailsInfo : EventDetailsInfo
	{
		/// <summary>
		/// Replaces AgentIds with a new collection holding only this agent id, added through the
		/// collection initializer.
		/// </summary>
		public ExchangeEventDetailsInfo(Guid agentId)
		{
			this.AgentIds = new AgentIdsCollection { agentId };
		}
	}
}
