/*
 * WCF REST contract for Oracle operations on the agent, grouped under the oracle/ management path.
 * Each operation pairs a verb and UriTemplate with one request object, and all of them declare
 * ServerError as their fault type, so failures reach the client as faults rather than as return
 * values. The two truncation calls match IOracleLogTruncationService in shape. Every other
 * operation has a same-named counterpart with the same parameter types in IOracleService, so
 * changing a signature here needs the matching change there.
 */
namespace Replay.Agent.Contracts.Oracle
{
	using System.ComponentModel;
	using System.Net;
	using System.ServiceModel;
	using System.ServiceModel.Web;
	using Replay.Common.Contracts.CollectionDataContracts;
	using Replay.Common.Contracts.Metadata.Oracle;
	using Replay.Common.Contracts.Oracle;
	using Replay.Common.Contracts.Oracle.Rman;
	using Replay.ServiceHost.Contracts.Hosting;
	using WCFClientBase;

	[ServiceContract(
		Namespace = CommonConstants.ManagementNamespace)]
	[ManagementService("oracle/")]
	[Description("WCF contract interface implemented by a class which implements the management interface on top of the Oracle Truncation Service.")]
	public interface IOracleManagement
	{
		[OperationContract]
		[WebInvoke(UriTemplate = "truncateLogs", Method = WebRequestMethods.Http.Post)]
		[Description("Truncate archive log files")]
		[FaultContract(typeof(ServerError))]
		void TruncateLogs(AgentOracleLogsTruncationParameters logTruncationParameters);

		/// <summary>
		/// instanceName comes from the path and the parameters from the POST body; e.g. a POST to
		/// truncateLogsForInstance/DB1 sets instanceName to "DB1".
		/// </summary>
		[OperationContract]
		[WebInvoke(UriTemplate = "truncateLogsForInstance/{instanceName}", Method = WebRequestMethods.Http.Post)]
		[Description("Truncate archive log files for specified instance")]
		[FaultContract(typeof(ServerError))]
		void TruncateLogsForInstance(string instanceName, AgentOracleLogsTruncationParameters logTruncationParameters);

		/// <summary>
		/// Unlike most operations here, this one returns a result object for the switch instead of
		/// void.
		/// </summary>
		[OperationContract]
		[WebInvoke(UriTemplate = "switchOracleDatabaseToArchiveLogMode", Method = WebRequestMethods.Http.Post)]
		[Description("Switch Oracle database to archive log mode")]
		[FaultContract(typeof(ServerError))]
		EnableArchiveLogModeOnDatabaseResult SwitchOracleDatabaseToArchiveLogMode(
			OracleInstanceMetadataCredentials instanceCredentials);

		/// <summary>
		/// Shutdown and open-after-restore take a credentials collection, so one request acts on
		/// several instances rather than one.
		/// </summary>
		[OperationContract]
		[WebInvoke(UriTemplate = "shutdownOracleInstances", Method = WebRequestMethods.Http.Post)]
		[Description("Shutdown Oracle instances")]
		[FaultContract(typeof(ServerError))]
		void ShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances);

		[OperationContract]
		[WebInvoke(UriTemplate = "openDatabasesAfterRestore", Method = WebRequestMethods.Http.Post)]
		[Description("Open Oracle databases after restore")]
		[FaultContract(typeof(ServerError))]
		void OpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances);

		[OperationContract]
		[WebInvoke(UriTemplate = "disableBackupModeForOracleDatabase", Method = WebRequestMethods.Http.Post)]
		[Description("Disable backup mode for Oracle database")]
		[FaultContract(typeof(ServerError))]
		void DisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials);

		/// <summary>
		/// This operation and several below use PUT while others use POST. WCF answers a request
		/// sent with the wrong verb with 405 Method Not Allowed, so a client must use the verb
		/// declared on each operation.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "startOracleInstanceService")]
		[Description("Start Oracle instance service")]
		[FaultContract(typeof(ServerError))]
		void StartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials);

		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "openOracleDatabase")]
		[Description("Open Oracle database")]
		[FaultContract(typeof(ServerError))]
		void OpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials);

		/// <summary>
		/// The reset-logs open takes the narrower InstanceCredentials type, whereas the plain open
		/// takes OracleInstanceMetadataCredentials. In Oracle, opening with RESETLOGS follows
		/// incomplete recovery or a restored control file.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "openOracleDatabaseResetLogs")]
		[Description("Open Oracle database with reset logs option")]
		[FaultContract(typeof(ServerError))]
		void OpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials);

		/// <summary>
		/// The route names level 0; RmanBackupArguments in the body carries the rest of the backup
		/// settings.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "startOracleDatabaseBackupLevel0")]
		[Description("Performs level 0 backup of Oracle database")]
		[FaultContract(typeof(ServerError))]
		void StartOracleDatabaseBackup(RmanBackupArguments arguments);

		/// <summary>
		/// Both size estimates only return a ulong, yet they use POST, so the credentials go in the
		/// request body rather than the URL.
		/// </summary>
		[OperationContract]
		[WebInvoke(UriTemplate = "getEstimatedOracleBaseBackupMaxSize", Method = WebRequestMethods.Http.Post)]
		[Description("Get estimated max size of Oracle base backup")]
		[FaultContract(typeof(ServerError))]
		ulong GetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials);

		[OperationContract]
		[WebInvoke(UriTemplate = "getEstimatedOracleIncrementalBackupMaxSize", Method = WebRequestMethods.Http.Post)]
		[Description("Get estimated max size of Oracle incremental backup")]
		[FaultContract(typeof(ServerError))]
		ulong GetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials);

		[OperationContract]
		[WebInvoke(UriTemplate = "startRmanBackupsExport", Method = WebRequestMethods.Http.Post)]
		[Description("Initiate export process on remote machine side")]
		[FaultContract(typeof(ServerError))]
		void StartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters);

		/// <summary>
		/// Oracle requires the NOMOUNT state for RMAN to restore a control file, so this call comes
		/// before restoreControlFile.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "startUpNoMountOracleInstance")]
		[Description("Start up Oracle database with no mount option")]
		[FaultContract(typeof(ServerError))]
		void StartupNoMountOracleInstance(InstanceCredentials instanceCredentials);

		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "removeDatabaseFiles")]
		[Description("Remove database files")]
		[FaultContract(typeof(ServerError))]
		void RemoveDatabaseFiles(StringCollection files);

		[OperationContract]
		[WebInvoke(UriTemplate = "restoreControlFile", Method = WebRequestMethods.Http.Post)]
		[Description("Restore control file for specified instance")]
		[FaultContract(typeof(ServerError))]
		void RestoreControlFile(RestoreControlFileParameters restoreControlFileParameters);

		/// <summary>
		/// Mounting reads the restored control file, and RMAN restores datafiles only with the
		/// database mounted, so this sits between restoreControlFile and restoreOracleDatabase.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "mountOracleDatabase")]
		[Description("Mount Oracle database")]
		[FaultContract(typeof(ServerError))]
		void MountOracleDatabase(InstanceCredentials instanceCredentials);

		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "restoreOracleDatabase")]
		[Description("Restore Oracle database")]
		[FaultContract(typeof(ServerError))]
		void RestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters);

		/// <summary>
		/// In a typical RMAN restore, the archived logs restored here are applied by
		/// recoverOracleDatabase, after which the database is opened with
		/// openOracleDatabaseResetLogs.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "restoreArchiveLogs")]
		[Description("Restore archived logs")]
		[FaultContract(typeof(ServerError))]
		void RestoreArchiveLogs(RestoreArchiveLogsParameters restoreArchiveLogsParameters);

		[OperationContract]
		[WebInvoke(UriTemplate = "recoverOracleDatabase", Method = WebRequestMethods.Http.Post)]
		[Description("Recover Oracle database")]
		[FaultContract(typeof(ServerError))]
		void RecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters);

		/// <summary>
		/// Catalog and uncatalog share CatalogRmanBackupsParameters, so the same request object
		/// that registered exported backups with RMAN can remove them again.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "catalogOracleRmanBackups")]
		[Description("Add exported Oracle database backups to Rman catalog")]
		[FaultContract(typeof(ServerError))]
		void CatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "uncatalogOracleRmanBackups")]
		[Description("Remove exported Oracle database backups from Rman catalog")]
		[FaultContract(typeof(ServerError))]
		void UncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters);

		/// <summary>
		/// This is the only operation taking a bare string. With the default bare body style,
		/// backupsPath is read from the PUT body, not the URL.
		/// </summary>
		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Put, UriTemplate = "removeOracleRmanBackups")]
		[Description("Remove Oracle Rman backups")]
		[FaultContract(typeof(ServerError))]
		void RemoveOracleRmanBackups(string backupsPath);

		[OperationContract]
		[WebInvoke(UriTemplate = "getArchiveLogsInfo", Method = WebRequestMethods.Http.Post)]
		[Description("Get archived logs sequence bounds and current system change number")]
		[FaultContract(typeof(ServerError))]
		ArchiveLogsInfo GetArchiveLogsInfo(RmanArguments rmanArguments);

		[OperationContract]
		[WebInvoke(Method = WebRequestMethods.Http.Post, UriTemplate = "deleteObsolete")]
		[Description("Remove obsolete archived logs and backups")]
		[FaultContract(typeof(ServerError))]
		void DeleteObsolete(RmanArguments rmanArguments);
	}
}
