/*
 * Defines SQL Server event types for a rollback at two levels: the whole server (stop, start,
 * start back) and single databases (detach, attach, take offline and their back variants). Two
 * details contracts serve them. SqlServerEventDetailsInfo holds the agent, the job and the server
 * name, and SqlRemountEventDetailsInfo adds the database name on top of it. Database events take
 * the derived type and server events the base type, so a server event never carries a database
 * name. Each Failed class is Error level and each Succeeded class Informational, all in the
 * Rollback scope and enabled by default.
 */
using System;

using System.Runtime.Serialization;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Rollback.Remount.Sql
{
    [DataContract(Name = "sqlServerEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class SqlServerEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// AgentIds ends up with exactly one entry. For example, constructing with agent A, job J
        /// and server "S1" gives AgentIds = [A], JobId = J and ServerName = "S1".
        /// </summary>
        public SqlServerEventDetailsInfo(Guid agentId, Guid jobId, string serverName)
        {
            AgentIds = new AgentIdsCollection
            {
                agentId
            };

            JobId = jobId;

            ServerName = serverName;
        }

        [DataMember(Name = "serverName")]
        public string ServerName { get; set; }
    }

    /// <summary>
    /// Because both classes are data contracts, the derived contract carries serverName from the
    /// base as well as its own databaseName.
    /// </summary>
    [DataContract(Name = "sqlRemountEventDetailsInfo", Namespace = "http://mgmt-api.example/management/api/2010/05")]
    public class SqlRemountEventDetailsInfo : SqlServerEventDetailsInfo
    {
        /// <summary>
        /// Passes everything to the base constructor and adds nothing, so DatabaseName stays null
        /// until a caller sets it after construction.
        /// </summary>
        public SqlRemountEventDetailsInfo(Guid agentId, Guid jobId, string serverName)
            : base(agentId, jobId, serverName)
        {
        }

        [DataMember(Name = "databaseName")]
        public string DatabaseName { get; set; }
    }

    /// <summary>
    /// Detach, attach and take-offline events use the derived details type so that the affected
    /// database can be named. Every event from here through TakeOfflineBackSucceededEvent follows
    /// this pattern.
    /// </summary>
    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class DetachFailedEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DetachFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class DetachSucceededEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.DetachSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class AttachFailedEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AttachFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class AttachSucceededEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AttachSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class TakeOfflineFailedEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.TakeOfflineFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class TakeOfflineSucceededEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.TakeOfflineSucceededEvent; } }
    }

    /// <summary>
    /// The Back variants map to their own WindowsEventLogId members rather than reusing those of
    /// AttachFailedEvent and TakeOfflineFailedEvent, so their log entries can be told apart.
    /// </summary>
    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class AttachBackFailedEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AttachBackFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class AttachBackSucceededEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.AttachBackSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class TakeOfflineBackFailedEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.TakeOfflineBackFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class TakeOfflineBackSucceededEvent : EventBase<SqlRemountEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.TakeOfflineBackSucceededEvent; } }
    }

    /// <summary>
    /// Server-level events use SqlServerEventDetailsInfo, which has no databaseName member, so they
    /// identify only the server.
    /// </summary>
    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class SqlServerStopFailedEvent : EventBase<SqlServerEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.SqlServerStopFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class SqlServerStopSucceededEvent : EventBase<SqlServerEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.SqlServerStopSucceededEvent; } }
    }

    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class SqlServerStartFailedEvent : EventBase<SqlServerEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.SqlServerStartFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class SqlServerStartSucceededEvent : EventBase<SqlServerEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.SqlServerStartSucceededEvent; } }
    }

    /// <summary>
    /// Like the others, the StartBack pair differs only in level and log id, and neither adds
    /// members to the details it carries.
    /// </summary>
    [Event(level: EventLevel.Error, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class SqlServerStartBackFailedEvent : EventBase<SqlServerEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.SqlServerStartBackFailedEvent; } }
    }

    [Event(level: EventLevel.Informational, scope: EventScope.Rollback, EnabledByDefault = true)]
    public class SqlServerStartBackSucceededEvent : EventBase<SqlServerEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId { get { return WindowsEventLogId.SqlServerStartBackSucceededEvent; } }
    }
}
