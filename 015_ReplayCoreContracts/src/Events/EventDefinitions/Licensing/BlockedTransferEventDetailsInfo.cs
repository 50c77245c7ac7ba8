using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Licensing
{
    /// <summary>
    /// Blocked Transfer event info information
    /// </summary>
    [DataContract(Name = "blockedTransferEventDetails", Namespace = EventManagement.TargetNamespace)]
    public class BlockedTransferEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Creates new instance of BlockedTransferEventDetailsInfo
        /// </summary>
        public BlockedTransferEventDetailsInfo(Guid agentId)
            : base()
        {
            // Each blocked transfer detail is tied to one agent. GracePeriod and
            // CapacityExceededLimitPercent default to 0 unless a caller sets them.
            base.AgentIds = new AgentIdsCollection(agentId);
        }

        /// <summary>
        /// Gets or sets volume names, related to the blocked transfer event
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public string VolumeNames { get; set; }

        /// <summary>
        /// Gets or sets Grace Period
        /// </summary>
        [DataMember(Name = "gracePeriod")]
        public double GracePeriod { get; set; }

        /// <summary>
        /// Gets or sets capacity exceeding limit
        /// </summary>
        [DataMember(Name = "capacityExceededLimitPercent")]
        public int CapacityExceededLimitPercent { get; set; }
    }
}
