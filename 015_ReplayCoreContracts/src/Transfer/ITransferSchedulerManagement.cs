namespace Replay.Core.Contracts.Transfer
{
    using System;
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.Core.Contracts.Agents;
    using Replay.Core.Contracts.Transfer.TransferSchedule.Templates;

    using Replay.ServiceHost.Contracts.Hosting;

    using WCFClientBase;

    /// <summary>
    /// This interface allows working with the transfer scheduler. Through this interface, the transfer configuration for a specified Agent can be retrieved or set. In addition, Agent protection can be paused and resumed as well as retrieving, adding, and modifying scheduled transfers via this interface.
    /// </summary>
    [ServiceContract(Namespace = "http://vendor.example/management/api/2010/05")]
    [Description("This interface allows working with the transfer scheduler. Through this interface, the transfer configuration for a specified Agent can be retrieved or set. In addition, Agent protection can be paused and resumed as well as retrieving, adding, and modifying scheduled transfers via this interface.")]
    [ManagementService("xfer/schedule/")]
    public interface ITransferSchedulerManagement
	{
        /// <summary>
        /// Gets the transfer configuration settings for the agent.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>An <see cref="AgentTransferConfiguration"/>.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "{agentId}/config")]
        [Description("Gets the transfer configuration settings for the agent")]
        AgentTransferConfiguration GetAgentConfiguration(string agentId);

        /// <summary>
        /// Sets the transfer configuration settings for the agent.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="configuration">The <see cref="AgentTransferConfiguration"/>to set for the agent.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "PUT", UriTemplate = "{agentId}/config")]
        [Description("Sets the transfer configuration settings for the agent")]
        void SetAgentConfiguration(string agentId, AgentTransferConfiguration configuration);

        /// <summary>
        /// Gets the protection groups configured for the agent. Configuration is cached and can be out of date.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns>An <see cref="AgentProtectionConfiguration"/>.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "{agentId}/pgs")]
        [Description("Gets the cached protection groups configured for the agent")]
        AgentProtectionConfiguration GetCachedAgentProtectionConfiguration(string agentId);

        /// <summary>
        /// Gets the protection groups configured for the agent. Configuration obtained from the media node by the agent.
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <returns></returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "{agentId}/actualProtectionConfiguration")]
        [Description("Gets the actual protection groups configured for the agent")]
        AgentProtectionConfiguration GetActualAgentProtectionConfiguration(string agentId);

        /// <summary>
        /// Forces an immediate transfer of all scheduled transfers
        /// </summary>
        /// <param name="request">transfer id</param>
        /// <returns>transfer job</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "forcealltransfer")]
        [Description("Forces an immediate transfer for all available agents")]
        TransferJobsInfo ForceAllTransfer(ForceAllTransferRequest request);

        /// <summary>
        /// Forces an immediate transfer of a specific protection group
        /// </summary>
        /// <param name="agentId">The agent id.</param>
        /// <param name="request">transfer info</param>
        /// <returns>The id of the created transfer</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(Method = "POST", UriTemplate = "{agentId}/transfer")]
        [Description("Forces an immediate transfer of the specified protection group")]
        Guid ForceTransfer(string agentId, ForceTransferRequest request);

        /// <summary>
        /// Disassociate's all agents from the named repository. Use this API when the repository has been deleted.
        /// </summary>
        /// <param name="repositoryName">The repository name.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "removerepository/{repositoryName}", Method = "DELETE")]
        [Description("Disassociates agents from a named repository (e.g. one that has been deleted)")]
        void RemoveRepositoryFromProtection(string repositoryName);

        /// <summary>
        /// Applies the new repository to all protecting agents that don't have a repo.
        /// </summary>
        /// <param name="repositoryName">The repository name.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "applyrepository/{repositoryName}", Method = "PUT")]
        [Description("Applies a new repository to agents that do not have a repository")]
        void ApplyRepositoryToUnprotectedAgents(string repositoryName);

        /// <summary>
        /// Pauses protection of several agents.
        /// </summary>      
        /// <param name="request">The request.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "agentsPaused", Method = "POST")]
        [Description("Pauses protection of several agents")]
        void BatchAgentsProtectionPaused(BatchAgentsProtectionChangedRequest request);

        /// <summary>
        /// Resumes protection of several agents
        /// </summary>        
        /// <param name="request">The request.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "agentsResumed", Method = "POST")]
        [Description("Resumes protection of several agents")]
        void BatchAgentsProtectionResumed(BatchAgentsProtectionChangedRequest request);

        /// <summary>
        /// Resumes protection of agents after upgrade
        /// </summary>        
        /// <param name="agentId">The agent id.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "{agentId}/resumeAfterUpgrade", Method = "POST")]
        [Description("Resumes protection of agent after upgrade")]
        void ResumeProtectionAfterUpgrade(string agentId);

        /// <summary>
        /// Gets the transfer schedule templates collection.
        /// </summary>
        /// <returns>Transfer schedule templates collection.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "transferScheduleTemplates")]
        [Description("Gets the transfer schedule templates collection")]
        TransferScheduleTemplatesCollection GetScheduleTemplates();

        /// <summary>
        /// Gets the transfer schedule template by id.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <returns>Transfer schedule templates.</returns>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebGet(UriTemplate = "transferScheduleTemplates/{templateId}")]
        [Description("Gets the transfer schedule template by id")]
        TransferScheduleTemplate GetScheduleTemplate(string templateId);

        /// <summary>
        /// Adds new transfer schedule template.
        /// </summary>
        /// <param name="transferScheduleTemplate">The transfer schedule template.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "transferScheduleTemplates", Method = "POST")]
        [Description("Adds new transfer schedule template")]
        void AddScheduleTemplate(TransferScheduleTemplate transferScheduleTemplate);

        /// <summary>
        /// Updates existing transfer schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        /// <param name="transferScheduleTemplate">The transfer schedule template.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "transferScheduleTemplates/{templateId}", Method = "PUT")]
        [Description("Updates existing transfer schedule template")]
        void UpdateScheduleTemplate(string templateId, TransferScheduleTemplate transferScheduleTemplate);

        /// <summary>
        /// Removes transfer schedule template.
        /// </summary>
        /// <param name="templateId">The template id.</param>
        [OperationContract]
        [FaultContract(typeof(ServerError))]
        [WebInvoke(UriTemplate = "transferScheduleTemplates/{templateId}", Method = "DELETE")]
        [Description("Removes transfer schedule template")]
        void DeleteScheduleTemplate(string templateId);
    }
}
