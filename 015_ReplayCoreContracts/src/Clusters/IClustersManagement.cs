namespace Replay.Core.Contracts.Clusters
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Core.Contracts.Agents;
    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>
    /// This interface dealing with cluster node's management
    /// </summary>
    [ServiceContract(Namespace = "http://management.example/management/api/2010/05")]
    [ManagementService("clusters/")]
    [Description("This interface allows working with cluster nodes and agents. Through this interface, cluster nodes for cluster Agents can be added and retrieved. In addition, this interface exposes methods to convert a regular Agent to a cluster node and a cluster node to a regular Agent.")]
    public interface IClustersManagement : IManagementService
    {
        /// <summary>
        /// Gets the cluster nodes.
        /// </summary>
        /// <param name="clusterAgentId">The cluster agent id.</param>
        /// <returns>AgentInfoCollection</returns>
        [OperationContract]
        [WebGet(UriTemplate = "clusterNodes/{clusterAgentId}")]
        [Description("Gets a list of cluster nodes for specified cluster agent")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentInfoCollection GetClusterNodes(string clusterAgentId);

        /// <summary>
        /// Gets the replicated cluster nodes.
        /// </summary>
        /// <param name="clusterAgentId">The cluster agent id.</param>
        /// <returns>Cluster nodes</returns>
        [OperationContract]
        [WebGet(UriTemplate = "replicatedClusterNodes/{clusterAgentId}")]
        [Description("Gets a list of replicated cluster nodes for specified cluster agent")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentInfoCollection GetReplicatedClusterNodes(string clusterAgentId);

        /// <summary>
        /// Checks if the selected cluster is already protected.
        /// </summary>
        /// <param name="agentDescriptor">Agent descriptor.</param>
        /// <returns>ClusterPairingCheckResult</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "validateClusterProtectionAbility", Method = "POST")]
        [Description("Verify if the Cluster can be protected")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        ClusterPairingCheckResult ValidateClusterProtectionAbility(AgentDescriptor agentDescriptor);

        /// <summary>
        /// Protect the cluster by creating it with the specified user, description and protection configuration
        /// </summary>
        /// <param name="request">The cluster request information.</param>
        /// <returns>Cluster agent info.</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "new", Method = "PUT")]
        [Description("Protect the cluster with nodes.")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentInfoSummary AddClusterAgent(AddClusterRequest request);

        /// <summary>
        /// Add cluster node to existing cluster
        /// </summary>
        /// <param name="clusterId">The cluster id.</param>
        /// <param name="nodeRequest">Node request</param>
        /// <returns>Cluster node</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "{clusterId}/nodes/new", Method = "POST")]
        [Description("Add cluster node to existing cluster")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentInfoSummary AddClusterNodeAgent(string clusterId, AddAgentRequest nodeRequest);

        /// <summary>
        /// Convert cluster node to Agent Node
        /// </summary>
        /// <param name="clusterNodeId">The cluster node id.</param>
        /// <returns>Agent</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "{clusterNodeId}/convertToAgent", Method = "POST")]
        [Description("Convert cluster node to regular agent")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentInfoSummary ConvertClusterNodeToAgent(string clusterNodeId);

        /// <summary>
        /// Convert Agent Node to Cluster Node, should be used for clusters only
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Cluster node</returns>
        [OperationContract]
        [WebInvoke(UriTemplate = "{agentId}/convertToNode", Method = "POST")]
        [Description("Convert regular agent to cluster node")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        AgentInfoSummary ConvertAgentToClusterNode(string agentId);

        /// <summary>
        /// Gets the ids of repositories that are recommended to be used when protecting
        /// a cluster represented by the given agent Id.
        /// </summary>
        /// <param name="clusterAgentId">cluster agent ID</param>
        /// <returns>Set of repository ids.</returns>
        [OperationContract]
        [WebGet(UriTemplate = "recommendedRepositories/{clusterAgentId}")]
        [Description("Gets a list of repository ids that are recommended to be used for cluster nodes")]
        [FaultContract(typeof(WCFClientBase.ServerError))]
        GuidCollection GetRecommendedClusterRepositoryIds(string clusterAgentId);
    }
}
