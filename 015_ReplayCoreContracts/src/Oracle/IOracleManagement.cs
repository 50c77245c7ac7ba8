using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;

using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Core.Contracts.Oracle.LogTruncation;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.ServiceHost.Contracts.Hosting;

using WCFClientBase;
using Replay.Core.Contracts.Oracle.Remount;
using Replay.Core.Contracts.Oracle.Rman.Backup;
using Replay.Core.Contracts.Oracle.Rman.Restore;
using Replay.Core.Contracts.Oracle.Rman;

namespace Replay.Core.Contracts.Oracle
{
    /// <summary>
    /// This interface manages how Oracle databases are handled.
    /// </summary>
    [ServiceContract(Namespace = @"http://vendor.example/management/api/2010/05")]
    [ManagementService("oracle/")]
    [Description("This interface manages how Oracle databases are handled.")]
    public interface IOracleManagement
    {
        /// <summary>
        /// Gets the Oracle log truncation settings for the agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <returns>The Oracle log truncation settings for the agent</returns>
        [WebGet(UriTemplate = "agents/{agentId}/oracleLogTruncationSettings")]
        [Description("Gets the Oracle log truncation settings for the agent")]
        [FaultContract(typeof(ServerError))]
        AgentOracleLogTruncationSettings GetAgentOracleLogTruncationSettings(string agentId);

        /// <summary>
        /// Sets the Oracle log truncation settings for the agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <param name="settings">The new settings</param>
        [WebInvoke(Method = "PUT", UriTemplate = "agents/{agentId}/oracleLogTruncationSettings")]
        [Description("Sets the Oracle log truncation settings for the agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentOracleLogTruncationSettings(string agentId, AgentOracleLogTruncationSettings settings);

        /// <summary>
        /// Gets the Oracle integrity check settings for the agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <returns>The Oracle integrity check settings for the agent</returns>
        [WebGet(UriTemplate = "agents/{agentId}/oracleIntegrityCheckSettings")]
        [Description("Gets the Oracle integrity check settings for the agent")]
        [FaultContract(typeof(ServerError))]
        AgentOracleIntegrityCheckSettings GetAgentOracleIntegrityCheckSettings(string agentId);

        /// <summary>
        /// Sets the Oracle integrity check settings for the agent
        /// </summary>
        /// <param name="agentId">The agent identifier</param>
        /// <param name="settings">The new settings</param>
        [WebInvoke(Method = "PUT", UriTemplate = "agents/{agentId}/oracleIntegrityCheckSettings")]
        [Description("Sets the Oracle integrity check settings for the agent")]
        [FaultContract(typeof(ServerError))]
        void SetAgentOracleIntegrityCheckSettings(string agentId, AgentOracleIntegrityCheckSettings settings);

        /// <summary>
        /// Performs database verify
        /// </summary>
        /// <param name="request">Parameters for Oracle Integrity Check job</param>
        /// <returns></returns>
        [WebInvoke(UriTemplate = "oracleDatabaseVerify", Method = "PUT")]
        [Description("Performs database verify")]
        [FaultContract(typeof(ServerError))]
        Guid StartDatabaseVerify(OracleIntegrityCheckJobRequest request);

        /// <summary>
        /// Gets the contents of the Oracle integrity check queue
        /// </summary>
        /// <returns>The contents of the integrity check queue</returns>
        [WebGet(UriTemplate = "oracleIntegrityCheckEntries")]
        [Description("Gets the contents of the Oracle integrity check queue")]
        [FaultContract(typeof(ServerError))]
        OracleIntegrityCheckQueueEntryInfoCollection GetOracleIntegrityCheckQueueContents();

        /// <summary>
        /// Gets the configuration of the Oracle integrity check queue
        /// </summary>
        /// <returns>The integrity check queue configuration</returns>
        [WebGet(UriTemplate = "oracleIntegrityCheckConfig")]
        [Description("Gets the configuration of the Oracle integrity check queue")]
        [FaultContract(typeof(ServerError))]
        OracleIntegrityCheckQueueServiceConfiguration GetOracleIntegrityCheckQueueConfiguration();

        /// <summary>
        /// Sets the configuration of the Oracle integrity check queue
        /// </summary>
        /// <param name="config">The new configuration</param>
        [WebInvoke(Method = "POST", UriTemplate = "checksumcheckconfig")]
        [Description("Sets the configuration of the Oracle integrity check queue")]
        [FaultContract(typeof(ServerError))]
        void SetOracleIntegrityCheckQueueConfiguration(OracleIntegrityCheckQueueServiceConfiguration config);

        /// <summary>
        /// Gets the Oracle TNS names for specified home.
        /// </summary>
        /// <param name="agentId">Agent.</param>
        /// <param name="oracleHomeName">Oracle instance identifier.</param>
        /// <returns>Collection of TNS names.</returns>
        [WebGet(UriTemplate = "tnsnames/{agentId}/{oracleHomeName}")]
        [Description("Gets the Oracle TNS names for specified home.")]
        [FaultContract(typeof(ServerError))]
        StringCollection GetOracleTnsNames(string agentId, string oracleHomeName);

        /// <summary>
        /// Verifies specified credentials for Oracle instance.
        /// </summary>
        /// <param name="agentId">Identifier of agent where instance is registered.</param>
        /// <param name="credentials">Credentials to Oracle instance.</param>
        /// <returns>true - if credentials are valid, false - otherwise.</returns>
        [WebInvoke(UriTemplate = "verifycredentials/{agentId}", Method = "POST")]
        [Description("Verifies specified credentials for Oracle instance.")]
        [FaultContract(typeof(ServerError))]
        bool VerifyOracleInstanceCredentials(string agentId, InstanceCredentials credentials);

        /// <summary>
        /// Truncate Oracle Logs.
        /// </summary>
        /// <param name="request">Parameters for Oracle truncate logs job</param>
        /// <returns>Id of the truncate logs job</returns>
        [WebInvoke(Method = "POST", UriTemplate = "truncate")]
        [Description("Truncate Oracle Logs.")]
        [FaultContract(typeof(ServerError))]
        Guid TruncateLogs(OracleLogTruncationJobRequest request);

        /// <summary>
        /// Includes Oracle Vss Writer
        /// </summary>
        /// <param name="agentId">Id of the Agent on which to perform the include operation</param>
        [WebInvoke(Method = "PUT", UriTemplate = "agent/{agentId}/includeOracleVssWriter")]
        [Description("Includes Oracle Vss Writer")]
        [FaultContract(typeof(ServerError))]
        void IncludeOracleVssWriter(string agentId);

        /// <summary>
        /// Enable Archive log mode for all agent databases
        /// </summary>
        /// <param name="request"> The request object containing details for Enable Archive Log Job.</param>
        /// <returns> Job id for Enable Archive Log Job.</returns>
        [WebInvoke(UriTemplate = "enableArchiveLogMode", Method = "PUT")]
        [Description("Enable Archive log mode for all agent databases")]
        [FaultContract(typeof(ServerError))]
        Guid EnableArchiveLogMode(Replay.Core.Contracts.Oracle.EnableArchiveLogMode.EnableArchiveLogModeJobRequest request);

        /// <summary>
        /// Saves specified credentials for Oracle instance.
        /// </summary>
        /// <param name="agentId">Identifier of agent where instance is registered.</param>
        /// <param name="credentials">Credentials to Oracle instance.</param>
        [WebInvoke(UriTemplate = "saveOracleInstanceCredentials/{agentId}", Method = "POST")]
        [Description("Saves specified credentials for Oracle instance.")]
        [FaultContract(typeof(ServerError))]
        void SaveOracleInstanceCredentials(string agentId, InstanceCredentials credentials);

        /// <summary>
        /// Gets the Oracle metadata for the agent
        /// </summary>
        /// <param name="agentId">Agent</param>
        /// <returns>Oracle Metadata for Agent</returns>
        [WebGet(UriTemplate = "agents/{agentId}/getAgentOracleMetadata")]
        [Description("Gets the Oracle metadata for the agent")]
        [FaultContract(typeof(ServerError))]
        OracleMetadata GetAgentOracleMetadata(string agentId);

        /// <summary>
        /// Gets the extended Oracle metadata for the agent
        /// </summary>
        /// <param name="agentId">Agent</param>
        /// <returns>Extended Oracle Metadata for Agent</returns>
        [WebGet(UriTemplate = "agents/{agentId}/getAgentOracleMetadataExtended")]
        [Description("Gets the extended Oracle metadata for the agent")]
        [FaultContract(typeof(ServerError))]
        OracleMetadataExtended GetAgentOracleMetadataExtended(string agentId);

        /// <summary>
        /// Remounts agent Oracle databases
        /// </summary>
        /// <param name="request">A request specifying the mount points for each database</param>
        [WebInvoke(UriTemplate = "remountOracleDatabases", Method = "PUT")]
        [Description("Remounts agent Oracle databases")]
        [FaultContract(typeof(ServerError))]
        Guid RemountOracleDatabases(OracleRemountJobRequest request);

        /// <summary>
        /// Backup Oracle database
        /// </summary>
        /// <param name="request">The request object containing details for Backup Oracle Job.</param>
        [WebInvoke(UriTemplate = "backupDatabase", Method = "PUT")]
        [Description("Backup Oracle database")]
        [FaultContract(typeof(ServerError))]
        void BackupDatabase(OracleDatabaseBackupRequest request);

        /// <summary>
        /// Exports Oracle Rman backups
        /// </summary>
        /// <param name="request">The request object containing details for export Rman Job.</param>
        [WebInvoke(UriTemplate = "exportOracleRmanBackups", Method = "PUT")]
        [Description("Exports Oracle Rman backups")]
        [FaultContract(typeof(ServerError))]
        void ExportOracleRmanBackups(OracleRmanBackupExportJobRequest request);

        /// <summary>
        /// Restore Oracle database
        /// </summary>
        /// <param name="request">The request object containing details for Restore Oracle Job.</param>
        [WebInvoke(UriTemplate = "restoreOracleDatabase", Method = "PUT")]
        [Description("Restore Oracle database")]
        [FaultContract(typeof(ServerError))]
        void RestoreDatabase(OracleDatabaseRestoreJobRequest request);
    }
}
