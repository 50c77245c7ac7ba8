namespace Replay.Agent.Contracts.Metadata
{
    using Replay.Common.Contracts.CollectionDataContracts;
    using Replay.Common.Contracts.Metadata;
    using Replay.Common.Contracts.Metadata.Storage;
    using Replay.Common.Contracts.Metadata.Storage.Deduplication;

    /// <summary>
    /// This interface allows retrieving both the full and summary metadata for Rapid Recovery Agents and Clusters.
    /// In addition to retrieving metadata, this interface verifies Microsoft Exchange or SQL Server credentials 
    /// as well retrieves a list of currently active de-duplication jobs. 
    /// </summary>
    public interface IAgentMetadataService
    {
        /// <summary>
        /// Gets cached full metadata for the agent.
        /// </summary>
        /// <param name="metadataCredentials">Credentials</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        AgentMetadata GetCurrent(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets cached full metadata for the agent.
        /// </summary>
        /// <param name="metadataCredentials">Credentials</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        AgentMetadata GetCurrentCluster(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets cached summary metadata for the agent with MS Exchange and SQL servers metadata.
        /// </summary>
        /// <param name="metadataCredentials">Credentials.</param>
        /// <returns>An object describing the summary metadata for the agent.</returns>
        AgentSummaryMetadata GetCurrentSummary(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets cached full metadata for the agent.
        /// </summary>
        /// <param name="metadataCredentials">Credentials.</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        AgentSummaryMetadata GetCurrentClusterSummary(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Verifies specified credentials for MS Exchange and SQL servers.
        /// </summary>
        /// <param name="metadataCredentials">Credentials to verify.</param>
        /// <returns>An object describing the metadata for the agent.</returns>
        AgentMetadata VerifyCredentials(MetadataCredentials metadataCredentials);

        /// <summary>
        /// Gets the list of currently active deduplication jobs.
        /// </summary>
        /// <returns>List of currently active deduplication jobs.</returns>
        DeduplicationJobInfoCollection GetCurrentDeduplicationJobs();

        /// <summary>
        /// Gets the agent features.
        /// </summary>
        /// <returns>The agent features.</returns>
        AgentFeatures GetAgentFeatures();

        /// <summary>
        /// Gets Win32 disk partitions
        /// </summary>
        /// <returns>Win32 disk partitions</returns>
        Win32DiskPartitionCollection GetWin32DiskPartitions();

        /// <summary>
        /// Gets the Oracle TNS names for specified Oracle home
        /// </summary>
        /// <param name="oracleHomeName">Oracle home name</param>
        /// <returns>Oracle TNS names</returns>
        StringCollection GetOracleTnsNames(string oracleHomeName);

        /// <summary>
        /// Verifies specified credentials for Oracle instance.
        /// </summary>
        /// <param name="credentials">Credentials to verify.</param>
        /// <returns>Result of verify request</returns>
        bool VerifyOracleInstanceCredentials(Common.Contracts.Metadata.Oracle.InstanceCredentials credentials);

        /// <summary>
        /// Gets only Oracle metadata from agent.
        /// </summary>
        /// <param name="metadataCredentials">Oracle credentials.</param>
        /// <returns>An object describing the full metadata for the agent.</returns>
        Common.Contracts.Metadata.Oracle.OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials);
    }
}
