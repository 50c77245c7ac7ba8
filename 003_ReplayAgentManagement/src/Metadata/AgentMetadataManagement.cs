/*
 * Publishes agent metadata queries as a management service by passing each call unchanged to the
 * agent metadata service and returning its result. The queries cover the agent and its cluster in
 * full or summary form, credential checks, deduplication jobs, agent features, disk partitions,
 * and Oracle TNS names, instances and metadata. No method adds caching, validation or conversion,
 * so the response to null credentials or failing lookups is whatever the metadata service does.
 * The client certificate authenticator is handed to the base class.
 */
using Replay.Agent.Contracts.Metadata;
using Replay.Common.Contracts.Authentication;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Common.Management.Authentication;
using Replay.ServiceHost.Contracts.Hosting;

namespace Replay.Agent.Management.Metadata
{
    public class AgentMetadataManagement : NtlmOrCertificateAuthenticatedService, IAgentMetadataManagement, IManagementService
    {
        private readonly IAgentMetadataService _agentMetadataService;

        public AgentMetadataManagement(IClientCertificateAuthenticator clientCertificateAuthenticator, IAgentMetadataService agentMetadataService)
            : base(clientCertificateAuthenticator)
        {
            _agentMetadataService = agentMetadataService;
        }

        public AgentMetadata GetCurrent(MetadataCredentials metadataCredentials)
        {
            return _agentMetadataService.GetCurrent(metadataCredentials);
        }

        /// <summary>
        /// The cluster variants take the same credentials as GetCurrent and GetCurrentSummary.
        /// Which nodes they cover is decided entirely by the metadata service.
        /// </summary>
        public AgentMetadata GetCurrentCluster(MetadataCredentials metadataCredentials)
        {
            return _agentMetadataService.GetCurrentCluster(metadataCredentials);
        }

        public AgentSummaryMetadata GetCurrentClusterSummary(MetadataCredentials metadataCredentials)
        {
            return _agentMetadataService.GetCurrentClusterSummary(metadataCredentials);
        }

        public AgentSummaryMetadata GetCurrentSummary(MetadataCredentials metadataCredentials)
        {
            return _agentMetadataService.GetCurrentSummary(metadataCredentials);
        }

        /// <summary>
        /// Unlike VerifyOracleInstanceCredentials, which yields a bool, this check returns the
        /// AgentMetadata object produced by the metadata service.
        /// </summary>
        public AgentMetadata VerifyCredentials(MetadataCredentials metadataCredentials)
        {
            return _agentMetadataService.VerifyCredentials(metadataCredentials);
        }

        /// <summary>
        /// This query and the two after it take no credentials, unlike the calls above.
        /// </summary>
        public DeduplicationJobInfoCollection GetCurrentDeduplicationJobs()
        {
            return _agentMetadataService.GetCurrentDeduplicationJobs();
        }

        public AgentFeatures GetAgentFeatures()
        {
            return _agentMetadataService.GetAgentFeatures();
        }

        public Win32DiskPartitionCollection GetWin32DiskPartitions()
        {
            return _agentMetadataService.GetWin32DiskPartitions();
        }

        public StringCollection GetOracleTnsNames(string oracleHomeName)
        {
            return _agentMetadataService.GetOracleTnsNames(oracleHomeName);
        }

        public bool VerifyOracleInstanceCredentials(InstanceCredentials credentials)
        {
            return _agentMetadataService.VerifyOracleInstanceCredentials(credentials);
        }

        public OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials)
        {
            return _agentMetadataService.GetOracleMetadata(metadataCredentials);
        }
    }
}
