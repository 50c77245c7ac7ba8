/*
 * Declares the service surface for database work on protected agents. Long-running operations such
 * as verification, log truncation, enabling archive log mode, remount, and Rman backup, restore or
 * export each take a request object and return an IBackgroundJob for tracking. Per-agent settings,
 * credentials, TNS names and metadata are read or written directly. Some members identify the
 * agent by Guid and others by string, so callers must convert between the two forms as each
 * signature requires.
 */
using System;
using Replay.Core.Contracts.Agents;
using System.Collections.Generic;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Oracle.IntegrityCheck;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Core.Contracts.Oracle.LogTruncation;
using Replay.Core.Contracts.Oracle.EnableArchiveLogMode;
using Replay.Core.Contracts.Oracle.Remount;
using Replay.Core.Contracts.Oracle.Rman.Backup;
using Replay.Core.Contracts.Oracle.Rman.Restore;
using Replay.Core.Contracts.Oracle.Rman;

namespace Replay.Core.Contracts.Oracle
{
    public interface IOracleService
    {
        /// <summary>
        /// The event arguments are of the nightly-job agent type, which matches the agent id and
        /// nightly flag taken by OnOracleIntegrityChecked.
        /// </summary>
        event EventHandler<NightlyJobAgentEventArgs> OracleIntegrityChecked;

        ICollection<IOracleIntegrityCheckQueueEntry> OracleIntegrityCheckQueueContents { get; }
        /// <summary>
        /// The property is settable, so the integrity-check queue configuration can be replaced
        /// through this service as well as read.
        /// </summary>
        OracleIntegrityCheckQueueServiceConfiguration OracleIntegrityCheckQueueConfig { get; set; }
        IBackgroundJob StartDatabaseVerify(OracleIntegrityCheckJobRequest request);
        void OnOracleIntegrityChecked(Guid agentId, bool isNightlyJob);
        StringCollection GetOracleTnsNames(Guid agentId, string oracleHomeName);
        bool VerifyOracleInstanceCredentials(Guid agentId, InstanceCredentials credentials);
        IBackgroundJob TruncateLogs(OracleLogTruncationJobRequest request);
        void SetAgentOracleLogTruncationSettings(Guid agentId, AgentOracleLogTruncationSettings settings);
        void SetAgentOracleIntegrityCheckSettings(Guid agentId, AgentOracleIntegrityCheckSettings settings);
        OracleLogTruncationSettings GetOracleLogTruncationSettings();
        void IncludeOracleVssWriter(string agentId);
        IBackgroundJob EnableArchiveLogMode(EnableArchiveLogModeJobRequest request);
        void SaveOracleInstanceCredentials(string agentId, InstanceCredentials credentials);
        OracleMetadata GetAgentOracleMetadata(string agentId);
        OracleMetadataExtended GetAgentOracleMetadataExtended(string agentId);
        IBackgroundJob RemountDatabases(OracleRemountJobRequest request);
        IBackgroundJob BackupDatabase(OracleDatabaseBackupRequest request);
        IBackgroundJob RestoreDatabase(OracleDatabaseRestoreJobRequest request);
        IBackgroundJob ExportOracleRmanBackups(OracleRmanBackupExportJobRequest request);
    }
}
