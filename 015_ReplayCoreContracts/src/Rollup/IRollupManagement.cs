namespace Replay.Core.Contracts.Rollup
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using WCFClientBase;

    using Replay.ServiceHost.Contracts.Hosting;

    /// <summary>Implements the rollup configuration contract.</summary>
    [ServiceContract(Namespace = "http://backupvendor.example/management/api/2010/05")]
    [ManagementService("rollup/")]
    [Description(
        "This interface allows working with rollup operations. Through this interface, the configuration of the rollup operations can be retrieved and set. In addition, a rollup operation can be forced via this interface.")]
    public interface IRollupManagement
    {
        /// <summary>Gets the agent retention policy override.</summary>
        /// <param name="agentId">The agent ID to query the policy for.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the agent retention policy. </returns>
        [WebGet(UriTemplate = "agents/{agentId}")]
        [Description("Gets retention policy for a given agent ID.")]
        [FaultContract(typeof(ServerError))]
        AgentRetentionPolicy GetAgentRetentionPolicy(string agentId);

        /// <summary>Sets an agent retention policy override.</summary>
        /// <param name="agentId">The agent ID to modify the policy for.</param>
        /// <param name="retentionPolicy">The agent retention policy override to set.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "agents/{agentId}", Method = "PUT")]
        [Description("Sets retention policy onto an agent with given ID.")]
        [FaultContract(typeof(ServerError))]
        void SetAgentRetentionPolicy(string agentId, AgentRetentionPolicy retentionPolicy);

        /// <summary>Clears the agent retention policy override.</summary>
        /// <param name="agentId">The agent ID to clear the policy for.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "agents/{agentId}", Method = "DELETE")]
        [Description(
            "Clears an agent's retention policy, and instead use the core-wide default one.")]
        [FaultContract(typeof(ServerError))]
        void ClearAgentRetentionPolicy(string agentId);

        /// <summary>Gets the core rollup configuration.</summary>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        /// <returns>Returns the core rollup configuration.</returns>
        [WebGet(UriTemplate = "config")]
        [Description("Gets core rollup configuration.")]
        [FaultContract(typeof(ServerError))]
        RollupServiceConfiguration GetCoreRollupConfiguration();

        /// <summary>Sets the core rollup configuration.</summary>
        /// <param name="rollupConfiguration">The core rollup configuration.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        [WebInvoke(UriTemplate = "config", Method = "PUT")]
        [Description("Sets core rollup configuration.")]
        [FaultContract(typeof(ServerError))]
        void SetCoreRollupConfiguration(RollupServiceConfiguration rollupConfiguration);

        /// <summary>Validates the retention policy.</summary>
        /// <param name="rollupConfiguration">The rollup configuration.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception> 
        [WebInvoke(UriTemplate = "validatePolicy", Method = "PUT")]
        [Description("Validates retention policy.")]
        [FaultContract(typeof(ServerError))]
        void ValidateRetentionPolicy(RetentionPolicy rollupConfiguration);

        /// <summary>Validates the retention policy by agent.</summary>
         /// <param name="agentId">The agent ID.</param>
         /// <param name="rollupConfiguration">The rollup configuration.</param>
         /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception> 
        [WebInvoke(UriTemplate = "validatePolicyByAgent/{agentId}", Method = "PUT")]
        [Description("Validates retention policy.")]
        [FaultContract(typeof(ServerError))]
        void ValidateRetentionPolicyByAgent(string agentId, RetentionPolicy rollupConfiguration);

        /// <summary>Forces a rollup job to run for a given agent.</summary>
        /// <param name="agentId">The agent ID to rollup.</param>
        /// <exception cref="WCFClientBase.ServerError">Will be forwarded to the client.</exception>
        /// <returns>The ID of the new rollup job.</returns>
        [WebInvoke(UriTemplate = "agents/{agentId}/force", Method = "POST")]
        [Description("Force rollup job for agent with given ID.")]
        [FaultContract(typeof(ServerError))]
        Guid ForceRollup(string agentId);

        /// <summary>Gets granularity intervals for the retention timeline.</summary>
        /// <param name="getGranularityIntervalsRequest">Params for gettting granularity intervals for retention timeline</param>
        /// <returns>The granularity intervals.</returns>
        [WebInvoke(UriTemplate = "granularityIntervals", Method = "PUT")]
        [Description("Gets granularity intervals for retention timeline")]
        [FaultContract(typeof(ServerError))]
        GranularityIntervalsCollection GetGranularityIntervals(GetGranularityIntervalsRequest getGranularityIntervalsRequest);
    }
}
