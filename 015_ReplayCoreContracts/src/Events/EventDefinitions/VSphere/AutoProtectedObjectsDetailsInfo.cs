/*
 * Carries one agent's id and name, plus a count of auto-protected objects, for the ESX
 * auto-protection events.
 */
namespace Replay.Core.Contracts.Events.EventDefinitions.VSphere
{
    using System;
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.Agents;

    [DataContract(Name = "autoProtectedObjectsDetailsInfo", Namespace = EventConsts.NameSpace)]
    public class AutoProtectedObjectsDetailsInfo : EventDetailsInfo
    {
        public AutoProtectedObjectsDetailsInfo(Guid agentId, string agentName, int objectsCount)
        {
            // AgentIds is inherited; the constructor replaces it with a new collection holding
            // only this agent's id.
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            AgentName = agentName;
            ObjectsCount = objectsCount;
        }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }

        /// <summary>
        /// Serialized under autoProtectedObjectsCount rather than the property name, and stored
        /// with no range check.
        /// </summary>
        [DataMember(Name = "autoProtectedObjectsCount")]
        public int ObjectsCount { get; set; }
    }
}
