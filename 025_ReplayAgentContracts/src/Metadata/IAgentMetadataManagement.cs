namespace Replay.Agent.Contracts.Metadata
{
    using System.ComponentModel;
    using System.ServiceModel;
    using System.ServiceModel.Web;

    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Metadata.Storage.Deduplication;
    using Replay.ServiceHost.Contracts.Hosting;

    using WCFClientBase;

    /// <summary>
    /// This interface allows retrieving both the full and summary metadata for Rapid Recovery Agents and Clusters.
    /// In addition to retrieving metadata, this interface verifies Microsoft Exchange or SQL Server credentials 
    /// as well retrieves a list of currently active de-duplication jobs. 
    /// </summary>
    [ServiceContract(Namespace = "http://ralridor.com/management/api/2010/05")]
    [ManagementService("metadata/")]
    [Description("This interface allows retrieving both the full and summary metadata for Rapid Recovery Agents and Clusters. " +
        "In addition to retrieving metadata, this interface verifies Microsoft Exchange or SQL Server credentials " +
        "as well retrieves a list of currently active de-duplication jobs.")]
    public interface IAgentMetadataManagement
    {
        /// <summary>
        /// Gets cached full metadata for the agent.
        /// </summary>
        /// <param name="metadataCredentials">Credentials</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        [WebInvoke(UriTemplate = "fullMetadata", Method = "PUT")]
        [Description("Gets cached full metadata for the agent")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata GetCurrent(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets cached full metadata for the agent.
        /// </summary>
        /// <param name="metadataCredentials">Credentials</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        [WebInvoke(UriTemplate = "fullClusterMetadata", Method = "PUT")]
        [Description("Gets cached full metadata for the agent")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata GetCurrentCluster(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets cached full metadata for the agent.
        /// </summary>
        /// <param name="metadataCredentials">Credentials.</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        [WebInvoke(UriTemplate = "fullClusterSummaryMetadata", Method = "PUT")]
        [Description("Gets cached full metadata for the agent")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetCurrentClusterSummary(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets cached summary metadata for the agent with MS Exchange and SQL servers metadata.
        /// </summary>
        /// <param name="metadataCredentials">Credentials.</param>
        /// <returns>An object describing the summary metadata for the agent.</returns>
        [WebInvoke(UriTemplate = "summaryMetadata", Method = "PUT")]
        [Description("Gets cached summary metadata for the agent with MS Exchange and SQL servers metadata")]
        [FaultContract(typeof(ServerError))]
        AgentSummaryMetadata GetCurrentSummary(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Verifies specified credentials for MS Exchange and SQL servers.
        /// </summary>
        /// <param name="metadataCredentials">Credentials to verify.</param>
        /// <returns>An object describing the metadata for the agent.</returns>
        [WebInvoke(UriTemplate = "credentials", Method = "PUT")]
        [Description("Verifies specified credentials for MS Exchange and SQL servers.")]
        [FaultContract(typeof(ServerError))]
        AgentMetadata VerifyCredentials(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets the list of currently active deduplication jobs.
        /// </summary>
        /// <returns>List of currently active deduplication jobs.</returns>
        [WebGet(UriTemplate = "currentDeduplicationJobs")]
        [Description("Gets the list of currently active deduplication jobs")]
        [FaultContract(typeof(ServerError))]
        DeduplicationJobInfoCollection GetCurrentDeduplicationJobs();

        /// <summary>
        /// Gets the agent features.
        /// </summary>
        /// <returns>The agent features.</returns>
        [WebGet(UriTemplate = "agentFeatures")]
        [Description("Gets agent features")]
        [FaultContract(typeof(ServerError))]
        AgentFeatures GetAgentFeatures();

        /// <summary>
        /// Gets the Win32 disk partitions
        /// </summary>
        /// <returns>Win32 disk partitions</returns>
        [WebGet(UriTemplate = "win32DiskPartitions")]
        [Description("Gets the list of partitions with their flags")]
        [FaultContract(typeof(ServerError))]
        Win32DiskPartitionCollection GetWin32DiskPartitions();

        /// <summary>
        /// Gets the Oracle TNS names for specified home
        /// </summary>
        /// <param name="oracleHomeName">Oracle home name</param>
        /// <returns>Oracle TNS names</returns>
        [WebGet(UriTemplate = "oracleTnsNames/{oracleHomeName}")]
        [Description("Gets the Oracle TNS names for specified home.")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetOracleTnsNames(string oracleHomeName);

        /// <summary>
        /// Verifies specified credentials for Oracle database.
        /// </summary>
        /// <param name="credentials">Credentials to verify.</param>
        /// <returns>Result of verify request</returns>
        [WebInvoke(UriTemplate = "oracleCredentials", Method = "POST")]
        [Description("Verifies specified credentials for Oracle instance.")]
        [FaultContract(typeof(ServerError))]
        bool VerifyOracleInstanceCredentials(Common.Contracts.Metadata.Oracle.InstanceCredentials credentials);

        /// <summary>
        /// Gets only Oracle metadata from agent.
        /// </summary>
        /// <param name="metadataCredentials">Oracle credentials.</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        [WebInvoke(UriTemplate = "getOracleMetadata", Method = "PUT")]
        [Description("Gets only Oracle metadata from agent")]
        [FaultContract(typeof(ServerError))]
        Common.Contracts.Metadata.Oracle.OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials);
    }
}
