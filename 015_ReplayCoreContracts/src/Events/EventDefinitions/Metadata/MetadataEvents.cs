using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Metadata
{
    #region Event details

    /// <summary>
    /// Provides detailed information about the metadata events
    /// </summary>
    [DataContract(Name = "metadataDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class MetadataEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Sets the details to a collection holding only this agent id.
        /// </summary>
        public MetadataEventDetailsInfo(Guid agentId)
        {
            this.AgentIds = new AgentIdsCollection { agentId };
        }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event is used to report that alerted metadata (volumes and db entities) changed
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false, IsPersistent = false)]
    public class MetadataChangedEvent : EventBase<MetadataEventDetailsInfo>
    {
        /// <summary>
        /// Marked IsPersistent = false and disabled by default, so it serves only as a transient
        /// signal.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.MetadataChangedEvent; }
        }
    }

    /// <summary>
    /// Event is used to report that an activity of refreshing metadata was forced
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false)]
    public class RefreshMetadataForcedEvent : EventBase<MetadataEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.RefreshMetadataForcedEvent; }
        }
    }

    /// <summary>
    /// Event is used to report that an activity of refreshing Oracle metadata was forced
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = false)]
    public class RefreshOracleMetadataForcedEvent : EventBase<MetadataEventDetailsInfo>
    {
        /// <summary>
        /// Same details type as the general refresh event; only the event type tells the Oracle
        /// refresh apart.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.RefreshOracleMetadataForcedEvent; }
        }
    }

    #endregion
}
