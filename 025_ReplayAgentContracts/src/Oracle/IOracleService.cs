/*
 * Plain in-process interface for Oracle operations with no web bindings: archive log mode,
 * instance startup, mount, open and shutdown, backup size estimates and RMAN export, and the
 * restore, recover and catalog steps. Its methods line up name for name with IOracleManagement,
 * minus log truncation.
 */
namespace Replay.Agent.Contracts.Oracle
{
	using Replay.Common.Contracts.Metadata.Oracle;
	using Replay.Common.Contracts.Oracle;
	using Replay.Common.Contracts.Oracle.Rman;
	using Replay.Common.Contracts.CollectionDataContracts;

	/// <summary>
	/// Parameter types match the REST contract exactly, so an implementation of that contract can
	/// pass each request object through unchanged.
	/// </summary>
	public interface IOracleService
	{
		EnableArchiveLogModeOnDatabaseResult SwitchOracleDatabaseToArchiveLogMode(OracleInstanceMetadataCredentials instanceCredentials);

		void ShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances);

		void OpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances);

		void DisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials);

		void StartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials);

		void OpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials);

		/// <summary>
		/// Takes InstanceCredentials, whereas OpenOracleDatabase above takes
		/// OracleInstanceMetadataCredentials, so callers must hold the right credentials type for
		/// each open mode.
		/// </summary>
		void OpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials);

		void StartOracleDatabaseBackup(RmanBackupArguments arguments);

		ulong GetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials);

		ulong GetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials);

		void StartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters);

		void StartupNoMountOracleInstance(InstanceCredentials instanceCredentials);

		void RemoveDatabaseFiles(StringCollection files);

		void RestoreControlFile(RestoreControlFileParameters parameters);

		void MountOracleDatabase(InstanceCredentials instanceCredentials);

		void RestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters);

		ArchiveLogsInfo GetArchiveLogsInfo(RmanArguments rmanArguments);

		void RestoreArchiveLogs(RestoreArchiveLogsParameters restoreArchiveLogsParameters);

		void RecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters);

		void CatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

		void UncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

		/// <summary>
		/// Removes backups under a single path given as a plain string.
		/// </summary>
		void RemoveOracleRmanBackups(string backupsPath);

		void DeleteObsolete(RmanArguments rmanArguments);
	}
}
