/*
 * Defines the client contract for Oracle work on protected agents. It covers per-agent
 * log-truncation and integrity-check settings, the integrity-check queue and its configuration,
 * TNS names, instance credentials and metadata. It also covers requests for verify, log
 * truncation, archive-log mode, VSS writer inclusion, remount, RMAN backup, export and restore.
 * Each operation comes as a blocking call plus a Start-prefixed twin that returns a Task of the
 * same result, so callers can choose synchronous or awaitable use. Most getters also have Cached
 * and StartCached forms that add knownETag as the last argument and wrap the result in
 * CachedResponse.
 */
using System;

using WCFClientBase;
using WCF = WCFClientBase;

using Replay.Common.Contracts;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Core.Contracts.Oracle.EnableArchiveLogMode;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Core.Contracts.Oracle.LogTruncation;
using Replay.Core.Contracts.Oracle.Remount;
using Replay.Core.Contracts.Oracle.Rman;
using Replay.Core.Contracts.Oracle.Rman.Backup;
using Replay.Core.Contracts.Oracle.Rman.Restore;

namespace Replay.Core.Client
{
    /// <summary>
    /// Oracle management interface.
    /// </summary>
    public interface IOracleManagementCoreClient
    {
        void ResetConnection();

        /// <summary>
        /// Keyed only by agentId. The returned object is the same type that
        /// SetAgentOracleLogTruncationSettings accepts, so a caller can read, edit and write back
        /// one instance.
        /// </summary>
        AgentOracleLogTruncationSettings GetAgentOracleLogTruncationSettings(string agentId);

        System.Threading.Tasks.Task<AgentOracleLogTruncationSettings> StartGetAgentOracleLogTruncationSettings(string agentId);

        /// <summary>
        /// Same lookup with the caller's last known ETag appended after agentId. The settings
        /// arrive wrapped in CachedResponse rather than bare, so callers must unwrap them.
        /// </summary>
        CachedResponse<AgentOracleLogTruncationSettings> CachedGetAgentOracleLogTruncationSettings(string agentId, string knownETag);

        System.Threading.Tasks.Task<CachedResponse<AgentOracleLogTruncationSettings>> StartCachedGetAgentOracleLogTruncationSettings(string agentId, string knownETag);


        /// <summary>
        /// Returns nothing, so a caller that needs to see what was stored has to read it back
        /// through the getter.
        /// </summary>
        void SetAgentOracleLogTruncationSettings(string agentId, AgentOracleLogTruncationSettings settings);

        System.Threading.Tasks.Task StartSetAgentOracleLogTruncationSettings(string agentId, AgentOracleLogTruncationSettings settings);


        /// <summary>
        /// Integrity-check settings follow the same per-agent get, cached get and set pattern as
        /// the log-truncation settings above.
        /// </summary>
        AgentOracleIntegrityCheckSettings GetAgentOracleIntegrityCheckSettings(string agentId);

        System.Threading.Tasks.Task<AgentOracleIntegrityCheckSettings> StartGetAgentOracleIntegrityCheckSettings(string agentId);

        CachedResponse<AgentOracleIntegrityCheckSettings> CachedGetAgentOracleIntegrityCheckSettings(string agentId, string knownETag);

        System.Threading.Tasks.Task<CachedResponse<AgentOracleIntegrityCheckSettings>> StartCachedGetAgentOracleIntegrityCheckSettings(string agentId, string knownETag);


        void SetAgentOracleIntegrityCheckSettings(string agentId, AgentOracleIntegrityCheckSettings settings);

        System.Threading.Tasks.Task StartSetAgentOracleIntegrityCheckSettings(string agentId, AgentOracleIntegrityCheckSettings settings);

      
        /// <summary>
        /// Returns a Guid for the submitted request; the verification outcome itself is not part of
        /// the return value.
        /// </summary>
        Guid StartDatabaseVerify(OracleIntegrityCheckJobRequest request);

        /// <summary>
        /// The Start prefix is stacked onto StartDatabaseVerify, giving StartStartDatabaseVerify;
        /// this is the Task&lt;Guid&gt; twin of the call above.
        /// </summary>
        System.Threading.Tasks.Task<Guid> StartStartDatabaseVerify(OracleIntegrityCheckJobRequest request);
              
        /// <summary>
        /// Takes no agentId: no argument scopes the queue contents or the queue configuration below
        /// to an agent, unlike the per-agent settings.
        /// </summary>
        OracleIntegrityCheckQueueEntryInfoCollection GetOracleIntegrityCheckQueueContents();

        System.Threading.Tasks.Task<OracleIntegrityCheckQueueEntryInfoCollection> StartGetOracleIntegrityCheckQueueContents();

        CachedResponse<OracleIntegrityCheckQueueEntryInfoCollection> CachedGetOracleIntegrityCheckQueueContents(string knownETag);

        System.Threading.Tasks.Task<CachedResponse<OracleIntegrityCheckQueueEntryInfoCollection>> StartCachedGetOracleIntegrityCheckQueueContents(string knownETag);

        OracleIntegrityCheckQueueServiceConfiguration GetOracleIntegrityCheckQueueConfiguration();

        System.Threading.Tasks.Task<OracleIntegrityCheckQueueServiceConfiguration> StartGetOracleIntegrityCheckQueueConfiguration();

        CachedResponse<OracleIntegrityCheckQueueServiceConfiguration> CachedGetOracleIntegrityCheckQueueConfiguration(string knownETag);

        System.Threading.Tasks.Task<CachedResponse<OracleIntegrityCheckQueueServiceConfiguration>> StartCachedGetOracleIntegrityCheckQueueConfiguration(string knownETag);

        void SetOracleIntegrityCheckQueueConfiguration(OracleIntegrityCheckQueueServiceConfiguration config);

        System.Threading.Tasks.Task StartSetOracleIntegrityCheckQueueConfiguration(OracleIntegrityCheckQueueServiceConfiguration config);


        /// <summary>
        /// Needs both agentId and oracleHomeName; the cached form keeps that order and adds
        /// knownETag third.
        /// </summary>
        StringCollection GetOracleTnsNames(string agentId, string oracleHomeName);

        System.Threading.Tasks.Task<StringCollection> StartGetOracleTnsNames(string agentId, string oracleHomeName);

        CachedResponse<StringCollection> CachedGetOracleTnsNames(string agentId, string oracleHomeName, string knownETag);

        System.Threading.Tasks.Task<CachedResponse<StringCollection>> StartCachedGetOracleTnsNames(string agentId, string oracleHomeName, string knownETag);


        /// <summary>
        /// Answers with a bool and has no cached form. SaveOracleInstanceCredentials takes the same
        /// two arguments but returns nothing.
        /// </summary>
        bool VerifyOracleInstanceCredentials(string agentId, InstanceCredentials credentials);

        System.Threading.Tasks.Task<bool> StartVerifyOracleInstanceCredentials(string agentId, InstanceCredentials credentials);



        /// <summary>
        /// Like StartDatabaseVerify, this hands back a Guid for the request instead of a result.
        /// </summary>
        Guid TruncateLogs(OracleLogTruncationJobRequest request);

        System.Threading.Tasks.Task<Guid> StartTruncateLogs(OracleLogTruncationJobRequest request);


        void IncludeOracleVssWriter(string agentId);

        System.Threading.Tasks.Task StartIncludeOracleVssWriter(string agentId);


        /// <summary>
        /// EnableArchiveLogMode and RemountOracleDatabases below also return one Guid per request.
        /// </summary>
        Guid EnableArchiveLogMode(EnableArchiveLogModeJobRequest request);

        System.Threading.Tasks.Task<Guid> StartEnableArchiveLogMode(EnableArchiveLogModeJobRequest request);


        void SaveOracleInstanceCredentials(string agentId, InstanceCredentials credentials);

        System.Threading.Tasks.Task StartSaveOracleInstanceCredentials(string agentId, InstanceCredentials credentials);


        OracleMetadata GetAgentOracleMetadata(string agentId);

        System.Threading.Tasks.Task<OracleMetadata> StartGetAgentOracleMetadata(string agentId);

        CachedResponse<OracleMetadata> CachedGetAgentOracleMetadata(string agentId, string knownETag);

        System.Threading.Tasks.Task<CachedResponse<OracleMetadata>> StartCachedGetAgentOracleMetadata(string agentId, string knownETag);


        /// <summary>
        /// Extended metadata is a separate type with its own four forms; GetAgentOracleMetadata
        /// returns OracleMetadata, not this type.
        /// </summary>
        OracleMetadataExtended GetAgentOracleMetadataExtended(string agentId);

        System.Threading.Tasks.Task<OracleMetadataExtended> StartGetAgentOracleMetadataExtended(string agentId);

        CachedResponse<OracleMetadataExtended> CachedGetAgentOracleMetadataExtended(string agentId, string knownETag);

        System.Threading.Tasks.Task<CachedResponse<OracleMetadataExtended>> StartCachedGetAgentOracleMetadataExtended(string agentId, string knownETag);


        Guid RemountOracleDatabases(OracleRemountJobRequest request);
        System.Threading.Tasks.Task<Guid> StartRemountOracleDatabases(OracleRemountJobRequest request);

        /// <summary>
        /// Unlike the Guid-returning requests above, the RMAN backup, export and restore calls
        /// return nothing, even though export and restore take JobRequest types.
        /// </summary>
        void BackupDatabase(OracleDatabaseBackupRequest request);
        System.Threading.Tasks.Task StartBackupDatabase(OracleDatabaseBackupRequest request);

        void ExportOracleRmanBackups(OracleRmanBackupExportJobRequest request);
        System.Threading.Tasks.Task StartExportOracleRmanBackups(OracleRmanBackupExportJobRequest request);

        void RestoreDatabase(OracleDatabaseRestoreJobRequest request);
        System.Threading.Tasks.Task StartRestoreDatabase(OracleDatabaseRestoreJobRequest request);
    }
}
