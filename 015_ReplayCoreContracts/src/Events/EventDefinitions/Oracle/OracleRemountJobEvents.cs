/*
 * Declares the payload and the started, finished and failed events for an Oracle remount job on
 * one agent. Each event is declared with object scope, is enabled by default, and returns a fixed
 * WindowsEventLogId member from WindowsEventId.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Events.EventDefinitions.Oracle
{
    /// <summary>
    /// Serialized under the contract name given in this attribute, not the class name, so readers
    /// match payloads by that name.
    /// </summary>
    [DataContract(Name = "disableBackupModEventDetailsInfo", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class OracleRemountJobEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Keeps the agent id and display name as plain strings in their own members; the inherited
        /// AgentIds collection is not touched here.
        /// </summary>
        public OracleRemountJobEventDetailsInfo(string agentId, string agentDisplayName)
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
    /// The Oracle remount job started event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = true)]
    public class OracleRemountJobStartedEvent : EventBase<OracleRemountJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleRemountJobStartedEvent; }
        }
    }

    /// <summary>
    /// The Oracle remount job finished event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = true)]
    public class OracleRemountJobFinishedEvent : EventBase<OracleRemountJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleRemountJobFinishedEvent; }
        }
    }

    /// <summary>
    /// The Oracle remount job failed event.
    /// </summary>
    [Event(EventLevel.Informational, EventScope.Object, EnabledByDefault = true)]
    public class OracleRemountJobFailedEvent : EventBase<OracleRemountJobEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.OracleRemountJobFailedEvent; }
        }
    }
}
