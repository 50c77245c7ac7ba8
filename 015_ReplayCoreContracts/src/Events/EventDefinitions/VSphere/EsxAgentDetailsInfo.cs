/*
 * Carries one ESX agent's id and name as event details.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.Agents;

    [DataContract(Name = "esxAgentDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class EsxAgentDetailsInfo : EventDetailsInfo
    {
        public EsxAgentDetailsInfo(Guid agentId, string agentName)
        {
            // Replaces the inherited AgentIds with a one-element collection of agentId, so the
            // details name exactly this agent.
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            AgentName = agentName;
        }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }
    }
}
