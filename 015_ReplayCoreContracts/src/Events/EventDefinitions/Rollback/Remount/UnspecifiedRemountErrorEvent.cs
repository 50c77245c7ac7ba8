/*
 * Defines a catch-all Error event for remount failures during a rollback. Its details carry one
 * agent, the job and a free-text error message. The constructor fixes the agent and the job, and
 * ErrorMessage stays null until the caller sets it.
 */
using System;
using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount
{
    [DataContract(Name = "unspecifiedRemountErrorEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class UnspecifiedRemountErrorEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// AgentIds holds only the given agentId.
        /// </summary>
        public UnspecifiedRemountErrorEventDetailsInfo(Guid agentId, Guid jobId)
        {
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            JobId = jobId;
        }

        [DataMember(Name = "errorMessage")]
        public string ErrorMessage { get; set; }
    }

    [Event(level:EventLevel.Error, scope:EventScope.Rollback, EnabledByDefault = true)]
    public class UnspecifiedRemountErrorEvent : EventBase<UnspecifiedRemountErrorEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.UnspecifiedRemountErrorEvent; } }
    }
}
