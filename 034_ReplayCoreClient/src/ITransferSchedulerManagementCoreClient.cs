namespace Replay.Core.Client
{
    using System;
    using System.ServiceModel;
    using Replay.Common.Contracts;
    using Replay.Common.Contracts.Agents;
    using Replay.Common.Contracts.Exceptions;
    using WCFClientBase;
    using Replay.Common.Contracts.Security;
    using Replay.Core.Contracts.Transfer;   
    using AgentProtectionConfiguration = Replay.Core.Contracts.Agents.AgentProtectionConfiguration;
    using Replay.Core.Contracts.Transfer.TransferSchedule.Templates;
    using System.Threading.Tasks;

    /// <summary>
    /// The Transfer Scheduler Core client.
    /// </summary>
    public interface ITransferSchedulerManagementCoreClient
    {

        /// <summary>
        /// Resets connection
        /// </summary>
        void ResetConnection();

        /// <summary>
        /// Gets the agent configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Data transfer configuration for agent</returns>
        AgentTransferConfiguration GetAgentConfiguration(string agentId);

        /// <summary>
        /// Starts the get agent configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<AgentTransferConfiguration> StartGetAgentConfiguration(string agentId);

        /// <summary>
        /// Gets the agent configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Data transfer configuration for agent or null result if configuration was not modified</returns>
        CachedResponse<AgentTransferConfiguration> CachedGetAgentConfiguration(string agentId, string knownETag);

        /// <summary>
        /// Starts the cached get agent configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<CachedResponse<AgentTransferConfiguration>> StartCachedGetAgentConfiguration(string agentId, string knownETag);

        /// <summary>
        /// Sets the agent configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="configuration">Data transfer configuration for agent</param>
        void SetAgentConfiguration(string agentId, AgentTransferConfiguration configuration);

        /// <summary>
        /// Starts the set agent configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="configuration">The configuration.</param>
        /// <returns></returns>
        Task StartSetAgentConfiguration(string agentId, AgentTransferConfiguration configuration);

        /// <summary>
        /// Gets the agent protection configuration (stored in cache).
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Agent protection configuration</returns>
        AgentProtectionConfiguration GetCachedAgentProtectionConfiguration(string agentId);

        /// <summary>
        /// Starts the get cached agent protection configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<AgentProtectionConfiguration> StartGetCachedAgentProtectionConfiguration(string agentId);

        /// <summary>
        /// Gets the agent protection configuration (stored in cache) or returns null result if configuration was not modified
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Agent protection configuration</returns>
        CachedResponse<AgentProtectionConfiguration> CachedGetCachedAgentProtectionConfiguration(string agentId, string knownETag);

        /// <summary>
        /// Starts the cached get cached agent protection configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<CachedResponse<AgentProtectionConfiguration>> StartCachedGetCachedAgentProtectionConfiguration(string agentId, string knownETag);

        /// <summary>
        /// Gets the actual agent protection configuration (stored in cache).
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Actual agent protection configuration</returns>
        AgentProtectionConfiguration GetActualAgentProtectionConfiguration(string agentId);

        /// <summary>
        /// Starts the get actual agent protection configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<AgentProtectionConfiguration> StartGetActualAgentProtectionConfiguration(string agentId);

        /// <summary>
        /// Gets the actual agent protection configuration (stored in cache) or returns null result if configuration was not modified
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>Actual agent protection configuration</returns>
        CachedResponse<AgentProtectionConfiguration> CachedGetActualAgentProtectionConfiguration(string agentId, string knownETag);

        /// <summary>
        /// Starts the cached get actual agent protection configuration.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<CachedResponse<AgentProtectionConfiguration>> StartCachedGetActualAgentProtectionConfiguration(string agentId, string knownETag);

 
        /// <summary>
        /// Forces data transfer and/or events upload for agents to all repositories
        /// </summary>
        /// <param name="request">repositories</param>
        TransferJobsInfo ForceAllTransfer(ForceAllTransferRequest request);

        /// <summary>
        /// Starts the force all transfer.
        /// </summary>
        /// <param name="request">The repositories.</param>
        /// <returns></returns>
        Task<TransferJobsInfo> StartForceAllTransfer(ForceAllTransferRequest request);


        /// <summary>
        /// Forces data transfer and/or events upload for agent 
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="request">repositories</param>
        Guid ForceTransfer(string agentId, ForceTransferRequest request);
        
        /// <summary>
        /// Starts the force transfer.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task<Guid> StartForceTransfer(string agentId, ForceTransferRequest request);

        /// <summary>
        /// Removes the specified repository from protection configuration 
        /// </summary>
        void RemoveRepositoryFromProtection(string repositoryName);

        /// <summary>
        /// Starts the remove repository from protection.
        /// </summary>
        /// <param name="repositoryName">Name of the repository.</param>
        /// <returns></returns>
        Task StartRemoveRepositoryFromProtection(string repositoryName);

        /// <summary>
        /// Applies specified repository to all agents that have empty protection configuration (repositories list is empty)
        /// </summary>
        void ApplyRepositoryToUnprotectedAgents(string repositoryName);

        /// <summary>
        /// Starts the apply repository to unprotected agents.
        /// </summary>
        /// <param name="repositoryName">Name of the repository.</param>
        /// <returns></returns>
        Task StartApplyRepositoryToUnprotectedAgents(string repositoryName);

        /// <summary>
        /// Changes the is paused flag for all specified agents of following repository and enables/disables transfers
        /// </summary>
        /// <param name="request">list of repositories and agents with paused flag set to true and false</param>
        void BatchAgentsProtectionPaused(BatchAgentsProtectionChangedRequest request);

        /// <summary>
        /// Starts the batch agents protection paused.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Task StartBatchAgentsProtectionPaused(BatchAgentsProtectionChangedRequest request);

        /// <summary>
        /// Changes the is paused flag for all specified agents of following repository and enables/disables transfers
        /// </summary>
        /// <param name="request">list of repositories and agents with paused flag set to true and false</param>
        void BatchAgentsProtectionResumed(BatchAgentsProtectionChangedRequest request);

        /// <summary>
        /// Starts the batch agents protection resumed.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        Task StartBatchAgentsProtectionResumed(BatchAgentsProtectionChangedRequest request);
      
        /// <summary>
        /// Applies the saved on the core service transfer job status for the agent to the protection configuration.
        /// Should be called by the agent after the core service was upgraded.
        /// </summary>
        void ResumeProtectionAfterUpgrade(string agentId);

        /// <summary>
        /// Starts the resume protection after upgrade.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        Task StartResumeProtectionAfterUpgrade(string agentId);

        /// <summary>
        /// Gets the schedule templates.
        /// </summary>
        /// <returns></returns>
        TransferScheduleTemplatesCollection GetScheduleTemplates();

        /// <summary>
        /// Starts the get schedule templates.
        /// </summary>
        /// <returns></returns>
        Task<TransferScheduleTemplatesCollection> StartGetScheduleTemplates();

        /// <summary>
        /// Gets the schedule templates or returns null result if configuration was not modified
        /// </summary>
        /// <returns></returns>
        CachedResponse<TransferScheduleTemplatesCollection> CachedGetScheduleTemplates(string knownETag);

        /// <summary>
        /// Starts the cached get schedule templates.
        /// </summary>
        /// <returns></returns>
        Task<CachedResponse<TransferScheduleTemplatesCollection>> StartCachedGetScheduleTemplates(string knownETag);

        /// <summary>
        /// Gets the schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        TransferScheduleTemplate GetScheduleTemplate(string templateId);

        /// <summary>
        /// Starts the get schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        Task<TransferScheduleTemplate> StartGetScheduleTemplate(string templateId);

        /// <summary>
        /// Gets the schedule template or returns null result if configuration was not modified
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        CachedResponse<TransferScheduleTemplate> CachedGetScheduleTemplate(string templateId, string knownETag);

        /// <summary>
        /// Starts the cached get schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        Task<CachedResponse<TransferScheduleTemplate>> StartCachedGetScheduleTemplate(string templateId, string knownETag);

        /// <summary>
        /// Adds the schedule template.
        /// </summary>
        /// <param name="transferScheduleTemplate">The transfer schedule template.</param>
        void AddScheduleTemplate(TransferScheduleTemplate transferScheduleTemplate);

        /// <summary>
        /// Starts the add schedule template.
        /// </summary>
        /// <param name="transferScheduleTemplate">The transfer schedule template.</param>
        /// <returns></returns>
        Task StartAddScheduleTemplate(TransferScheduleTemplate transferScheduleTemplate);

        /// <summary>
        /// Updates the schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="transferScheduleTemplate">The transfer schedule template.</param>
        void UpdateScheduleTemplate(string templateId, TransferScheduleTemplate transferScheduleTemplate);

        /// <summary>
        /// Starts the update schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="transferScheduleTemplate">The transfer schedule template.</param>
        /// <returns></returns>
        Task StartUpdateScheduleTemplate(string templateId, TransferScheduleTemplate transferScheduleTemplate);

        /// <summary>
        /// Deletes the schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        void DeleteScheduleTemplate(string templateId);

        /// <summary>
        /// Starts the delete schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns></returns>
        Task StartDeleteScheduleTemplate(string templateId);
    }
}
