/*
 * Defines the warning event reported when an agent's attachability check is skipped, along with
 * its serialized details, which name one agent and a reason string. The event is on by default and
 * maps to its own Windows event log id.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Attachability.Nightly
{
    #region Event details

    /// <summary>
    /// Contains information about why attachability check was skipped.
    /// </summary>
    [DataContract(Name = "agentAttachabilitySkippedEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class AgentAttachabilitySkippedEventDetailsInfo : AgentAttachabilityEventDetailsInfo
    {
        public AgentAttachabilitySkippedEventDetailsInfo(Guid agentId, string skipReason)
        {
            // The collection holds exactly this one agent, so each skipped-check detail refers to
            // a single agent; the reason is stored as given, null included.
            this.AgentIds = new AgentIdsCollection { agentId };

            this.SkipReason = skipReason;
        }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event is reported when attachability check for agent was skipped.
    /// </summary>
    [Event(
        EventLevel.Warning,
        EventScope.Agent,
        EnabledByDefault = true)]
    public class AgentAttachabilitySkippedEvent : EventBase<AgentAttachabilitySkippedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.AgentAttachabilitySkippedEvent; }
        }
    }

    #endregion
}
