/*
 * Recovery point check payload: both constructors put exactly one agent into the inherited
 * AgentIds, one also sets a job id, and volume names and check job name stay settable strings.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.RecoveryPointCheck
{
    [DataContract(Name = "recoveryPointCheckEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class RecoveryPointCheckEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Chains to the single-agent constructor first, so new(a, j) yields AgentIds containing
        /// only a and then sets the inherited JobId to j.
        /// </summary>
        public RecoveryPointCheckEventDetailsInfo(Guid agentId, Guid jobId)
            : this(agentId)
        {
            this.JobId = jobId;
        }

        public RecoveryPointCheckEventDetailsInfo(Guid agentId)
        {
            AgentIdsCollection agentIds = new AgentIdsCollection();
            agentIds.Add(agentId);
            this.AgentIds = agentIds;
        }

        [DataMember(Name = "volumeNames")]
        public string VolumeNames { get; set; }

        [DataMember(Name = "checkJobName")]
        public string CheckJobName { get; set; }
    }
}
