/*
 * Declares the payload and three event types reported around enabling Oracle archive logging for
 * one agent. Each event carries EnableArchiveLogEventDetailsInfo, is declared with object scope
 * and enabled by default, and returns its own fixed WindowsEventLogId member from WindowsEventId.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Oracle
{
    [DataContract(Name = "enableArchiveLogEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class EnableArchiveLogEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Keeps the agent id as a plain string in its own agentId member; the inherited AgentIds
        /// collection is not set here.
        /// </summary>
        public EnableArchiveLogEventDetailsInfo(string agentId, string agentDisplayName)
        {
            AgentId = agentId;
            AgentDisplayName = agentDisplayName;
        }

        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }
    }

    /// <summary>
    /// The Oracle enable archive log started event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = true)]
    public class OracleEnableArchiveLogStartedEvent : EventBase<EnableArchiveLogEventDetailsInfo>
    {
        /// <summary>
        /// The returned id is constant per class, which ties each of the three events to one
        /// WindowsEventLogId member.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleEnableArchiveLogStartedEvent; }
        }
    }

    /// <summary>
    /// The Oracle enable archive log finished event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = true)]
    public class OracleEnableArchiveLogFinishedEvent : EventBase<EnableArchiveLogEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleEnableArchiveLogFinishedEvent; }
        }
    }

    /// <summary>
    /// The Oracle enable archive log failed event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = true)]
    public class OracleEnableArchiveLogFailedEvent : EventBase<EnableArchiveLogEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleEnableArchiveLogFailedEvent; }
        }
    }
}
