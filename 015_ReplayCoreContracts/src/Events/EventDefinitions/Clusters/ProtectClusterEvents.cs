using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Replay.Core.Contracts.Agents;

namespace Replay.Core.Contracts.Events.EventDefinitions.Clusters
{
    #region Event details

    /// <summary>
    /// Provides information about protect cluster failed events
    /// </summary>
    [DataContract(Name = "protectClusterFailedEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class ProtectClusterFailedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// The details hold only the cluster name; no agent ids are set.
        /// </summary>
        public ProtectClusterFailedEventDetailsInfo(string clusterName)
        {
            this.ClusterName = clusterName;
        }

        [DataMember(Name = "clusterName")]
        public string ClusterName { get; set; }
    }

    /// <summary>
    /// Provides information about protect cluster completed events
    /// </summary>
    [DataContract(Name = "protectClusterCompletedEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class ProtectClusterCompletedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// The whole-cluster form: the counts are set and the agent ids start as an empty
        /// collection, and ClusterNodeName stays null.
        /// </summary>
        public ProtectClusterCompletedEventDetailsInfo(string clusterName, int protectedNodesCount, int protectNodesFailedCount)
        {
            this.ClusterName = clusterName;
            this.ProtectedNodesCount = protectedNodesCount;
            this.ProtectNodesFailedCount = protectNodesFailedCount;
            this.AgentIds = new AgentIdsCollection();
        }

        /// <summary>
        /// The single-node form: it sets one agent id and the node name, and both counts stay 0.
        /// The convert events use this type, so the form used shows the meaning.
        /// </summary>
        public ProtectClusterCompletedEventDetailsInfo(string clusterName, string clusterNodeName, Guid agentId)
        {
            this.ClusterName = clusterName;
            this.ClusterNodeName = clusterNodeName;
            this.AgentIds = new AgentIdsCollection { agentId };
        }

        [DataMember(Name = "clusterNodeName")]
        public string ClusterNodeName { get; set; }

        [DataMember(Name = "clusterName")]
        public string ClusterName { get; set; }

        [DataMember(Name = "protectedNodesCount")]
        public int ProtectedNodesCount { get; set; }

        [DataMember(Name = "protectNodesFailedCount")]
        public int ProtectNodesFailedCount { get; set; }
    }

    /// <summary>
    /// Provides information about protect cluster node failed events
    /// </summary>
    [DataContract(Name = "protectClusterNodeFailedEventDetailsInfo", Namespace = "http://vendor.example/management/api/2010/05")]
    public class ProtectClusterNodeFailedEventDetailsInfo : EventDetailsInfo
    {
        /// <summary>
        /// Names the node that failed but sets no agent id.
        /// </summary>
        public ProtectClusterNodeFailedEventDetailsInfo(string clusterName, string clusterNodeName)
        {
            this.ClusterName = clusterName;
            this.ClusterNodeName = clusterNodeName;
        }

        [DataMember(Name = "clusterName")]
        public string ClusterName { get; set; }

        [DataMember(Name = "clusterNodeName")]
        public string ClusterNodeName { get; set; }
    }

    #endregion

    #region Events

    /// <summary>
    /// Event is used to report that an activity of protecting the cluster failed
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class ProtectClusterFailedEvent : EventBase<ProtectClusterFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ProtectClusterFailedEvent; }
        }
    }

    /// <summary>
    /// Event is used to report that an activity of protecting the cluster completed
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class ProtectClusterCompletedEvent : EventBase<ProtectClusterCompletedEventDetailsInfo>
    {
        /// <summary>
        /// Uses the same details type as the two convert events below.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ProtectClusterCompletedEvent; }
        }
    }

    /// <summary>
    /// Event is used to report that an activity of protecting the cluster failed on a node
    /// </summary>
    [Event(EventLevel.Error, EventScope.Agent, EnabledByDefault = true)]
    public class ProtectClusterNodeFailedEvent : EventBase<ProtectClusterNodeFailedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ProtectClusterNodeFailedEvent; }
        }
    }

    /// <summary>
    /// Event is used to report that a protected cluster node was converted to an agent
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class ProtectClusterNodeConvertedToAgentEvent : EventBase<ProtectClusterCompletedEventDetailsInfo>
    {
        /// <summary>
        /// Reuses the completed-cluster details. Expect the node form, which carries the node name
        /// and agent id.
        /// </summary>
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ProtectClusterNodeConvertedToAgentEvent; }
        }
    }

    /// <summary>
    /// Event is used to report that a protected agent was converted to a cluster node
    /// </summary>
    [Event(EventLevel.Info, EventScope.Agent, EnabledByDefault = true)]
    public class ProtectAgentConvertedToClusterNodeEvent : EventBase<ProtectClusterCompletedEventDetailsInfo>
    {
        public override WindowsEventLogId WindowsEventId
        {
            get { return WindowsEventLogId.ProtectAgentConvertedToClusterNodeEvent; }
        }
    }

    #endregion
}
