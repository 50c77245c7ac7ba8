using System;
using Replay.Core.Contracts.Rollup;
using WCFClientBase;

namespace Replay.Core.Client
{
    /// <summary>
    /// IRollupManagementCoreClient interface
    /// An interface for <c>RollupManagementCoreClient</c> methods calls.
    /// </summary>
    public interface IRollupManagementCoreClient
    {
        /// <summary>
        ///<para>
        /// Resets the connection.
        ///</para>
        /// </summary>
        void ResetConnection();

        #region ConfigurationServer Methods

        /// <summary>
        ///<para>
        /// Gets the rollup policy for the specified agent -- if no policy exists, gets the site default.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        AgentRetentionPolicy GetAgentRetentionPolicy(string agentId);

        /// <summary>
        ///<para>
        /// Gets the rollup policy for the specified agent -- if no policy exists, gets the site default.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        System.Threading.Tasks.Task<AgentRetentionPolicy> StartGetAgentRetentionPolicy(string agentId);

        /// <summary>
        ///<para>
        /// Gets the rollup policy for the specified agent -- if no policy exists, gets the site default.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        CachedResponse<AgentRetentionPolicy> CachedGetAgentRetentionPolicy(string agentId, string knownETag);

        /// <summary>
        ///<para>
        /// Gets the rollup policy for the specified agent -- if no policy exists, gets the site default.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        System.Threading.Tasks.Task<CachedResponse<AgentRetentionPolicy>> StartCachedGetAgentRetentionPolicy(string agentId, string knownETag);

        /// <summary>
        ///<para>
        /// Sets the rollup policy for the specified agent.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        /// <param name="retentionPolicy">
        /// The retention policy specification
        /// </param>
        void SetAgentRetentionPolicy(string agentId, AgentRetentionPolicy retentionPolicy);

        /// <summary>
        ///<para>
        /// Sets the rollup policy for the specified agent.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        /// <param name="retentionPolicy">
        /// The retention policy specification
        /// </param>
        System.Threading.Tasks.Task StartSetAgentRetentionPolicy(string agentId, AgentRetentionPolicy retentionPolicy);

        /// <summary>
        ///<para>
        /// Clears the rollup policy for the specified agent, so that it can use the site policy for rollup.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        void ClearAgentRetentionPolicy(string agentId);

        /// <summary>
        ///<para>
        /// Clears the rollup policy for the specified agent, so that it can use the site policy for rollup.
        ///</para>
        /// </summary>
        /// <param name="agentId">
        /// The identifier for the agent
        /// </param>
        System.Threading.Tasks.Task StartClearAgentRetentionPolicy(string agentId);

        /// <summary>
        ///<para>
        /// Gets the core rollup configuration, specifing the default policy to be used by all agents.
        ///</para>
        /// </summary>
        RollupServiceConfiguration GetCoreRollupConfiguration();

        /// <summary>
        ///<para>
        /// Gets the core rollup configuration, specifing the default policy to be used by all agents.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<RollupServiceConfiguration> StartGetCoreRollupConfiguration();

        /// <summary>
        ///<para>
        /// Gets the core rollup configuration, specifing the default policy to be used by all agents.
        ///</para>
        /// </summary>
        CachedResponse<RollupServiceConfiguration> CachedGetCoreRollupConfiguration(string knownETag);

        /// <summary>
        ///<para>
        /// Gets the core rollup configuration, specifing the default policy to be used by all agents.
        ///</para>
        /// </summary>
        System.Threading.Tasks.Task<CachedResponse<RollupServiceConfiguration>> StartCachedGetCoreRollupConfiguration(string knownETag);

		/// <summary>
        ///<para>
        /// Sets the site rollup configuration, specifing the default policy to be used by all agents.
        ///</para>
        /// </summary>
        /// <param name="rollupConfiguration">
        /// The rollup policy site default specification
        /// </param>
        void SetCoreRollupConfiguration(RollupServiceConfiguration rollupConfiguration);

        /// <summary>
        ///<para>
        /// Sets the site rollup configuration, specifing the default policy to be used by all agents.
        ///</para>
        /// </summary>
        /// <param name="rollupConfiguration">
        /// The rollup policy site default specification
        /// </param>
        System.Threading.Tasks.Task StartSetCoreRollupConfiguration(RollupServiceConfiguration rollupConfiguration);

        #endregion
        /// <summary>
        /// Validates the rollup policy
        /// </summary>
        /// <param name="rollupConfiguration">The rollup policy.</param>
        void ValidateRetentionPolicy(RetentionPolicy rollupConfiguration);

        /// <summary>
        /// Validates the rollup policy for a specific agent
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="rollupConfiguration">The rollup policy.</param>
        void ValidateRetentionPolicyByAgent(string agentId, RetentionPolicy rollupConfiguration);

        /// <summary>
        /// Forces rollup on the specified agent by setting its override time to now.
        /// </summary>
        /// <param name="agentId">The agent id on which to force the rollup.</param>
        /// <returns>The job id.</returns>
        Guid ForceRollup(string agentId);

        /// <summary>
        /// Gets a collection of cron expressions representing when each granularity interval will execute.
        /// </summary>
        /// <param name="getGranularityIntervalsRequest"></param>
        /// <returns></returns>
        GranularityIntervalsCollection GetGranularityIntervals(GetGranularityIntervalsRequest getGranularityIntervalsRequest);

        /// <summary>
        /// Task-based counterpart of ForceRollup. The task's result is the id of the rollup job
        /// that is started, so callers can track the job rather than wait for the rollup itself to
        /// finish. The agent id has the same meaning as in the blocking call, naming the agent
        /// whose override time is set to now.
        /// </summary>
        System.Threading.Tasks.Task<Guid> StartForceRollup(string agentId);

        /// <summary>
        /// Task-based counterpart of ValidateRetentionPolicy. The task carries no result, so a
        /// policy that fails validation can only show up as a faulted task. Callers must await it
        /// or read its exception; a task that is started and then dropped hides the failure. This
        /// variant checks the policy on its own, without an agent, unlike the by-agent form below.
        /// </summary>
        System.Threading.Tasks.Task StartValidateRetentionPolicy(RetentionPolicy rollupConfiguration);

        /// <summary>
        /// Task-based counterpart of ValidateRetentionPolicyByAgent. It takes the same agent id and
        /// policy as the blocking call, and it reports a failed check the same way as the variant
        /// above, by faulting the task. Keep the argument order as agent id, then policy, to match
        /// the blocking signature and the other by-agent members of this interface.
        /// </summary>
        System.Threading.Tasks.Task StartValidateRetentionPolicyByAgent(string agentId, RetentionPolicy rollupConfiguration);

        /// <summary>
        /// Task-based counterpart of GetGranularityIntervals. The result is a collection of cron
        /// expressions, one for each granularity interval, saying when that interval runs. Unlike
        /// most reads in this interface, it has no Cached variant taking a known ETag, so every
        /// call goes to the server. Likewise, the four rollup operations grouped here have Start
        /// variants but no cache-aware forms.
        /// </summary>
        System.Threading.Tasks.Task<GranularityIntervalsCollection> StartGetGranularityIntervals(GetGranularityIntervalsRequest getGranularityIntervalsRequest);
    }
}
