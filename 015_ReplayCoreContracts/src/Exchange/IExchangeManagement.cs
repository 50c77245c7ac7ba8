using System;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Core.Contracts.Exchange.ChecksumChecks;
using Replay.Core.Contracts.Exchange.MountabilityChecks;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;

namespace Replay.Core.Contracts.Exchange
{
    using System.ComponentModel;
    using Replay.Common.Contracts.Metadata;

    /// <summary>
    /// Interface with service commands for managing a Microsoft Exchange server on the protected machine.
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("exchange/")]
    [Description("This interface allows managing a Microsoft Exchange server on the protected machine. " +
                 "Through this interface, the Exchange server settings on the Agent machine can be retrieved and set. " +
                 "In addition, the mountability of the recovery points can be verified.")]
    public interface IExchangeManagement
    {
        /// <summary>
        /// Gets the Exchange server settings from the protected machine.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "agents/{agentId}/exchangeSettings")]
        [Description("Gets the exchange server settings for the agent")]
        [FaultContract(typeof(ServerError))]
        AgentExchangeServerSettings GetAgentExchangeServerSettings(string agentId);

        /// <summary>
        /// Sets the Exchange server settings on the protected machine.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "agents/{agentId}/exchangeSettings")]
        [Description("Sets the exchange server settings for the agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentExchangeServerSettings(string agentId, AgentExchangeServerSettings settings);

        /// <summary>
        /// Forces checksum verification for the specified recovery point.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "recoverypointchecksumcheck/force", Method = "POST")]
        [Description("Forces checksum verification for the specified recovery point.")]
        [FaultContract(typeof(ServerError))]
        Guid ForceChecksumCheck(string recoveryPointId);

        /// <summary>
        /// Gets the contents of the queue for checksum checks.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "checksumcheckentries")]
        [Description("Gets the contents of the checksum check queue")]
        [FaultContract(typeof(ServerError))]
        ChecksumCheckQueueEntryInfoCollection GetChecksumCheckQueueContents();

        /// <summary>
        /// Gets information about a particular checksum check queue entry.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "checksumcheckentries/{entryid}")]
        [Description("Gets the info for a specific checksum check queue entry")]
        [FaultContract(typeof(ServerError))]
        ChecksumCheckQueueEntryInfo GetChecksumCheckQueueEntry(string entryId);

        /// <summary>
        /// Gets the configuration for the checksum check queue.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "checksumcheckconfig")]
        [Description("Gets the configuration of the checksum check queue")]
        [FaultContract(typeof(ServerError))]
        ChecksumCheckQueueServiceConfiguration GetChecksumCheckQueueConfiguration();

        /// <summary>
        /// Sets the configuration for the checksum check queue.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "checksumcheckconfig")]
        [Description("Sets the configuration of the checksum check queue")]
        [FaultContract(typeof(ServerError))]
        void SetChecksumCheckConfiguration(ChecksumCheckQueueServiceConfiguration config);

        /// <summary>
        /// Forces mountability verification for the specified recovery point.
        /// </summary>
        [OperationContract]
        [WebInvoke(UriTemplate = "recoverypointmountabilitycheck/force", Method = "POST")]
        [Description("Forces mountability verification for the specified recovery point.")]
        [FaultContract(typeof(ServerError))]
        Guid ForceMountabilityCheck(string recoveryPointId);

        /// <summary>
        /// Gets the contents of the queue for mountability checks.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "mountabilityentries")]
        [Description("Gets the contents of the mountability queue")]
        [FaultContract(typeof(ServerError))]
        MountabilityCheckQueueEntryInfoCollection GetMountabilityQueueContents();

        /// <summary>
        /// Gets information about a particular mountability check queue entry.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "mountabilityentries/{entryid}")]
        [Description("Gets the info for a specific moutability queue entry")]
        [FaultContract(typeof(ServerError))]
        MountabilityCheckQueueEntryInfo GetMountabilityQueueEntry(string entryId);

        /// <summary>
        /// Gets the configuration for the mountability check queue.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "mountabilityConfig")]
        [Description("Gets the configuration of the mountability queue")]
        [FaultContract(typeof(ServerError))]
        MountabilityCheckQueueServiceConfiguration GetMountabilityQueueConfiguration();

        /// <summary>
        /// Sets the configuration for the mountability check queue.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "mountabilityConfig")]
        [Description("Sets the configuration of the mountability queue")]
        [FaultContract(typeof(ServerError))]
        void SetMountabilityConfiguration(MountabilityCheckQueueServiceConfiguration config);

        /// <summary>
        /// Verifies the credentials to the Exchange instance residing on the given agent.
        /// Throws exception if validation fails.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "PUT", UriTemplate = "agent/{agentId}/verifyExchangeCredentials")]
        [Description("Verifies credentials to Exchange instance. Throws exception on validation failure")]
        [FaultContract(typeof(ServerError))]
        void VerifyCredentials(string agentId, BaseCredentials credentials);
    }
}
