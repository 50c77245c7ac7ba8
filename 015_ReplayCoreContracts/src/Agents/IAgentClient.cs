using System;
using System.IO;
using System.Threading;
using Replay.Agent.Contracts.DriverChangeLogs;
using Replay.Agent.Contracts.Exchange;
using Replay.Agent.Contracts.Oracle;
using Replay.Agent.Contracts.Pairing;
using Replay.Agent.Contracts.Rollback;
using Replay.Agent.Contracts.Settings;
using Replay.Agent.Contracts.Sql;
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.FileTransferring;
using Replay.Common.Contracts.Metadata;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.Storage.Deduplication;
using Replay.Common.Contracts.Oracle;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Common.Contracts.Pairing;
using Replay.Common.Contracts.PowerShellExecution;
using Replay.Common.Contracts.Sql;
using Replay.Common.Contracts.Transfer;
using Replay.Common.Contracts.WmiApi;
using Replay.Common.Contracts.WmiApi.Environment;

namespace Replay.Core.Contracts.Agents
{
	/// <summary>
	/// Calls the server makes to one machine's software; the token on a method is the only way to
	/// cancel that call.
	/// </summary>
	public interface IAgentClient
	{
		#region Agent details and transfer

		/// <summary>
		/// Address of the machine's service that these calls go to.
		/// </summary>
		Uri Uri { get; }

		ITransferAgentClient GetTransferAgentClient();

		IDirectToTargetTransferAgentClient GetDirectToTargetTransferAgentClient();

		ICloudTransferAgentClient GetCloudTransferAgentClient();

		/// <summary>
		/// snapshotTimeout bounds the snapshot step on the machine; the cancellation token stops
		/// the call itself.
		/// </summary>
		GetVssWritersResponse GetWriters(TimeSpan snapshotTimeout, CancellationToken cancellationToken);

		/// <summary>
		/// Allows enabling or disabling a specific volume on an agent.
		/// </summary>
		/// <param name="volumeName">Identifies the target volume.</param>
		/// <param name="enablement">Specifies the enablement status.</param>
		/// <param name="cancellationToken">The cancellation token for this operation.</param>
		void SetVolumeEnablement(VolumeName volumeName, VolumeEnablement enablement, CancellationToken cancellationToken);

		/// <summary>
		/// Takes the volume as a plain string, unlike SetVolumeEnablement, which takes a
		/// VolumeName.
		/// </summary>
		void DisableVolumeLogging(string volumeName, CancellationToken cancellationToken);

		/// <summary>
		/// This call will trigger a flush of current and previous change logs for the volumes.
		/// </summary>
		/// <param name="volumeName">Identifier specifying the volume to enumerate change logs in.</param>
		/// <param name="cancellationToken">Cancellation token for this operation.</param>
		ChangeLogsCollection EnumerateDriverChangeLogs(string volumeName, CancellationToken cancellationToken);

		/// <summary>
		/// Works like a remote "rm File.tmp". Converts the file name to a full path file name and
		/// deletes this file. No verification or checks are performed besides "File Exists"
		/// </summary>
		/// <param name="volumeName">The volume in which the file is located</param>
		/// <param name="changeLogFile">The file name only (not the path!)</param>
		/// <param name="cancellationToken">Cancellation token for this operation.</param>
		void DeleteDriverChangeLogFile(string volumeName, string changeLogFile, CancellationToken cancellationToken);

		#endregion

		#region Metadata

		/// <summary>
		/// The cluster calls return metadata for a cluster, while the current calls return it for
		/// the machine itself.
		/// </summary>
		AgentMetadata GetClusterMetadata(MetadataCredentials metadataCredentials, CancellationToken cancellationToken);

		AgentSummaryMetadata GetClusterSummaryMetadata(MetadataCredentials metadataCredentials, CancellationToken cancellationToken);

		AgentMetadata GetCurrentMetadata(MetadataCredentials metadataCredentials, CancellationToken cancellationToken);

		AgentSummaryMetadata GetCurrentSummaryMetadata(MetadataCredentials metadataCredentials, CancellationToken cancellationToken);

		/// <summary>
		/// Takes no credentials and no cancellation token.
		/// </summary>
		AgentFeatures GetAgentFeatures();

		/// <summary>
		/// Returns metadata when the credentials work; it takes no cancellation token, so it cannot
		/// be cancelled.
		/// </summary>
		AgentMetadata VerifyCredentials(MetadataCredentials metadataCredentials);

		#endregion

		#region Pairing

		/// <summary>
		/// Notifies the agent of the repository that the agent should use to store its recovery points as well
		/// as other relevant settings (privatekeys for encrypted VALUMes, logging level, housekeeping schedule,
		/// certficiates etc).
		/// </summary>
		/// <returns><see cref="AgentPairingResult"/></returns>
		AgentPairingResult Pair(AgentPairingSettings agentPairingSettings, CancellationToken cancellationToken);

		#endregion

		#region Rollback

		/// <summary>
		/// Partitions the selected disks.
		/// </summary>
		PartitionResponse PartitionDisks(PartitionRequest request);

		#endregion

		#region Testing Stuff

		/// <summary>
		/// Returns a Guid taken from the machine, which a caller can compare with a known agent id.
		/// </summary>
		Guid VerifyConnect(CancellationToken cancellationToken);

		/// <summary>
		/// useNtlm picks NTLM authentication for this check.
		/// </summary>
		Guid VerifyConnectWithOptionalAuthentication(bool useNtlm, CancellationToken cancellationToken);

		AgentPairingSettings GetPairingSettings();

		/// <summary>
		/// This undoes the pairing made by Pair.
		/// </summary>
		void RemovePairing(CancellationToken cancellationToken);

		#endregion

		#region Agent Rollback

		/// <summary>
		/// Starts the rollback; progress is read through GetRollbackMountDismountStatus, and
		/// CancelRollback stops it.
		/// </summary>
		void StartRollback(StartRollbackRequest startRollbackRequest);

		RollbackMountDismountStatus GetRollbackMountDismountStatus();

		void CancelRollback();

		#endregion

		#region Diagnostics

		/// <summary>
		/// The caller owns the returned stream and must dispose it.
		/// </summary>
		Stream GetLog();

		void RestartService();

		/// <summary>
		/// A separate operation from RestartService, which restarts the service itself.
		/// </summary>
		void RestartServiceHost();
		#endregion

		#region Port change

		/// <summary>
		/// Changes the port number of the target machine's Service Host. The machine must be restarted for change to take effect.
		/// </summary>
		/// <param name="portChangeRequest">Holds new port number and Windows credentials.</param>
		/// <exception cref="ServerErrorException{PortNotChangedServerError}">Thrown when the port couldn't be changed.</exception>
		void ChangePort(Common.Contracts.ServiceHost.AgentPortChangeRequest portChangeRequest);

		#endregion

		/// <summary>
		/// The Start, Get status and Cancel methods below follow one pattern: start the work, poll
		/// its status, and cancel it if needed.
		/// </summary>
		FileInformation GetExchangeDllInfo(string fileName, CancellationToken cancellationToken);

		void StartDismountDatabases(Common.Contracts.Rollback.RemountDatabases remountDatabases);

		void StartMountDatabases(Common.Contracts.Rollback.RemountDatabases remountDatabases);

		void FixBootable(FixBootRequest fixBootRequest);

		void RunPowerShellScriptFromFile(RunPowerShellScriptRequest request, CancellationToken cancellationToken);

		void DeterminateAutomaticallyAcquiringReplayEngineAddress();

		DeduplicationJobInfoCollection GetCurrentDeduplicationJobs(CancellationToken cancellationToken);

		void ExecuteExchangeServerRequest(ExchangeServerCommandRequest request);

		ExchangeServerCommandStatus GetExchangeServerCommandStatus();

		void CancelExchangeServerCommand();

		void StartAttachabilityCheck(AttachabilityCheckRequest attachabilityCheckRequest);

		void CancelAttachabilityCheck();

		AttachabilityCheckStatus GetAttachabilityCheckStatus();

		Win32DiskPartitionCollection GetWin32DiskPartitions(CancellationToken cancellationToken);

		void TruncateOracleLogs(AgentOracleLogsTruncationParameters parameters);

		void TruncateOracleLogsForInstance(string instanceName, AgentOracleLogsTruncationParameters parameters);

		StringCollection GetOracleTnsNames(string oracleHomeName);

		bool VerifyOracleInstanceCredentials(InstanceCredentials credentials);

		EnableArchiveLogModeOnDatabaseResult SwitchOracleDatabaseToArchiveLogMode(OracleInstanceMetadataCredentials instanceCredentials);

		void DisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials);

		void StartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials);

		OracleMetadata GetOracleMetadata(MetadataCredentials metadataCredentials);

		void ShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances);

		void OpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances);

		void OpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials);

		void OpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials);

		void TestSqlConnection(string instanceName, ConnectionParameters connectionParameters);

		void StartBackupOracleDatabase(RmanBackupArguments arguments);

		/// <summary>
		/// Both size estimates return unsigned values, so they are never negative.
		/// </summary>
		ulong GetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials);

		ulong GetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials);

		void StartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters);

		void StartupNoMountOracleInstance(InstanceCredentials instanceCredentials);

		void RemoveDatabaseFiles(StringCollection files);

		void RestoreControlFile(RestoreControlFileParameters restoreControlFileParameters);

		void MountOracleDatabase(InstanceCredentials instanceCredentials);

		void RestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters);

		ArchiveLogsInfo GetArchiveLogsInfo(RmanArguments rmanArguments);

		void RestoreArchiveLogs(RestoreArchiveLogsParameters recoverParameters);

		void RecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters);

		void CatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

		void UncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

		/// <summary>
		/// Takes a path string, not a parameters object.
		/// </summary>
		void RemoveOracleRmanBackups(string backupsPath);

		void DeleteObsolete(RmanArguments rmanArguments);

		AgentSettings GetAgentSettings();

		void SetAgentSettings(AgentSettings agentSettings);
	}
}
