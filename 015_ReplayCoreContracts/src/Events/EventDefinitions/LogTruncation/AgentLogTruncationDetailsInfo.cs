using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.LogTruncation
{
    /// <summary>
    /// Details info for log truncation
    /// </summary>
    [DataContract(Name = "AgentLogTruncationDetailsInfo", Namespace = EventManagement.TargetNamespace)]
    public class AgentLogTruncationDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Creates new instance of AgentLogTruncationDetailsInfo
        /// </summary>
        /// <param name="agentId">Agent id related to log truncation</param>
        public AgentLogTruncationDetailsInfo(Guid agentId)
            : base()
        {
            // Every truncation detail is tied to exactly one agent. The skipped-details subclass
            // gets this through its base constructor.
            base.AgentIds = new AgentIdsCollection(agentId);
            // Targets start as an empty string so readers never see null. VolumeNames and
            // WarningMessage get no initial value, so they stay null until a caller sets them.
            LogTruncationTargets = string.Empty;
        }

        /// <summary>
        /// Gets or sets concatenated log truncation volume names
        /// </summary>
        [DataMember(Name = "volumeNames")]
        public string VolumeNames
        {
            // Holds the volume names joined into a single string. The separator is chosen by
            // whoever builds the string.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets concatenated log truncation targets  
        /// </summary>
        [DataMember(Name = "targets")]
        public string LogTruncationTargets
        {
            // This property is serialized under the name "targets", not under its property name.
            // Renaming the DataMember would break contract compatibility.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets log truncation warning message
        /// </summary>
        [DataMember(Name = "warningMessage")]
        public string WarningMessage
        {
            // This stays null unless a caller sets it.
            get;
            set;
        }
    }
}
