/*
 * Adds one serialized member to AddAgentRequest and inherits all of its base fields.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Core.Contracts.Metadata;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Agents
{
    [DataContract(Name = "addRecoveryPointsAgentRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddRecoveryPointsAgentRequest : AddAgentRequest
    {
        /// <summary>
        /// No constructor assigns this, so it stays null unless the caller sets it.
        /// </summary>
        [DataMember(Name = "agentRecoveryPointsInfo")]
        public AgentRecoveryPointsInfo AgentRecoveryPointsInfo { get; set; }
    }
}
