/*
 * Defines the warning raised for an invalid active block mapping path on an agent, plus a payload
 * of agent name and message text. The constructor fills AgentIds with the one agent ID and sets
 * JobId and AgentName. The message is assigned afterwards by the caller.
 */
using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Protection.Transfer
{
    [DataContract(Name = "activeBlockMappingInvalidPathEventDetailsInfo", Namespace = WellKnown.Namespace)]
    public class ActiveBlockMappingInvalidPathEventDetailsInfo : EventDetailsInfo
    {
        public ActiveBlockMappingInvalidPathEventDetailsInfo(Guid agentId, Guid jobId, string agentName)
        {
            AgentIds = new AgentIdsCollection { agentId };
            JobId = jobId;
            AgentName = agentName;
        }

        [DataMember(Name = "agentName")]
        public string AgentName { get; set; }

        /// <summary>
        /// Written even when null, because EmitDefaultValue is not set to false.
        /// </summary>
        [DataMember(Name = "invalidExcludedPathMessage")]
        public string InvalidExcludedPathMessage { get; set; } 
    }
    
    /// <summary>
    /// Blockmap service throw ActiveBlockMappingInvalidPath exception if drive don't exist or configured incorrectly
    /// </summary>
    [Event(EventLevel.Warning, EventScope.Agent)]
    public class ActiveBlockMappingInvalidPathEvent: EventBase<ActiveBlockMappingInvalidPathEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ActiveBlockMappingInvalidPathEvent; }

        }
    }
}
