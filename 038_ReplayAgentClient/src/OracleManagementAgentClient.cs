/*
 * Client for an agent's Oracle management operations. Each public method supplies an operation
 * name, a relative URI template, template values, an argument list and an HTTP verb, and passes
 * them to one of four private dispatchers. Each dispatcher opens a performance mark. It then
 * either runs the operation in process through ExecuteInMemoryServiceCall when DoInMemoryCalls is
 * set, or binds the template against the oracle-scoped Uri and runs the supplied
 * ExecuteServiceCall or StartExecuteServiceCall lambda, and finally closes the mark. Every
 * operation has a blocking method and a Start-prefixed method that returns a Task, and both share
 * the same operation name, route and verb.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using Replay.Agent.Contracts.Oracle;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Metadata.Oracle;
using Replay.Common.Contracts.Oracle;
using Replay.Common.Contracts.Oracle.Rman;
using Replay.Profiling;

using NameValueCollection = System.Collections.Specialized.NameValueCollection;

namespace Replay.Agent.Client
{
    /// <summary>
    /// Instances can only be built inside this assembly, because the sole constructor is internal.
    /// </summary>
    public class OracleManagementAgentClient : WCFClientBase.ClientBase, IOracleManagementAgentClient
    {
        /// <summary>
        /// Fully qualified contract name. It is the key passed to every in-memory dispatch and the
        /// prefix of every performance mark label, so it has to change together with the contract
        /// interface name.
        /// </summary>
        private const string ManagementContract = "Replay.Agent.Contracts.Oracle.IOracleManagement";

        /// <summary>
        /// The base address is resolved with new Uri(uri, "oracle/"), which follows relative-URI
        /// rules. A base path ending in agent/ becomes agent/oracle/, but one ending in agent with
        /// no trailing slash loses that last segment and becomes oracle/ under its parent. Every
        /// route below is bound relative to this resolved Uri.
        /// </summary>
        internal OracleManagementAgentClient(WCFClientBase.IClientAuthentication clientProxy, Uri uri, bool doInMemoryCalls, bool includeTimestampIntoRequest)
            : base(clientProxy, new Uri(uri, "oracle/"))
        {
            // Read by each dispatcher on every call to choose between the in-process path and an
            // HTTP request. IncludeTimestampIntoRequest is stored for the base class and is not
            // read anywhere in this class.
            DoInMemoryCalls = doInMemoryCalls;
            IncludeTimestampIntoRequest = includeTimestampIntoRequest;
        }

        /// <summary>
        /// Hands the base overload the oracle-scoped Uri held by the base class, not the address
        /// originally passed to the constructor.
        /// </summary>
        public void ResetConnection()
        {
            ResetConnection(Uri);
        }

        /// <summary>
        /// Blocking call: the parameters object is the POST body of truncateLogs, and in in-memory
        /// mode the same object is the single argument. The route has no template variables, so an
        /// empty NameValueCollection is bound.
        /// </summary>
        public void TruncateLogs(AgentOracleLogsTruncationParameters logTruncationParameters)
        {
            InvokeOperation("TruncateLogs", new UriTemplate("truncateLogs"), new NameValueCollection(),
                new List<object> { logTruncationParameters },
                uri => ExecuteServiceCall<AgentOracleLogsTruncationParameters>(uri, logTruncationParameters, "POST"));
        }

        /// <summary>
        /// Task-returning twin of TruncateLogs. Name, route and verb match the blocking version, so
        /// both reach the same operation and produce the same mark label.
        /// </summary>
        public Task StartTruncateLogs(AgentOracleLogsTruncationParameters logTruncationParameters)
        {
            return StartOperation("TruncateLogs", new UriTemplate("truncateLogs"), new NameValueCollection(),
                new List<object> { logTruncationParameters },
                uri => StartExecuteServiceCall<AgentOracleLogsTruncationParameters>(uri, logTruncationParameters, "POST"));
        }

        /// <summary>
        /// The only operation whose route has a template variable. instanceName is encoded by
        /// ParameterEncoder before being bound into the path, while the arguments list carries the
        /// raw name followed by the parameters, in the order the in-memory dispatch receives them.
        /// An instance named ORCL therefore binds to truncateLogsForInstance/ followed by the
        /// encoded name, relative to Uri.
        /// </summary>
        public void TruncateLogsForInstance(string instanceName, AgentOracleLogsTruncationParameters logTruncationParameters)
        {
            // The key must spell the {instanceName} placeholder exactly; UriTemplate.BindByName
            // cannot bind a template whose variable has no value in the collection.
            InvokeOperation("TruncateLogsForInstance", new UriTemplate("truncateLogsForInstance/{instanceName}"),
                new NameValueCollection { { "instanceName", WCFClientBase.ParameterEncoder.Encode(instanceName) } },
                new List<object> { instanceName, logTruncationParameters },
                uri => ExecuteServiceCall<AgentOracleLogsTruncationParameters>(uri, logTruncationParameters, "POST"));
        }

        /// <summary>
        /// Same encoding and argument order as the blocking TruncateLogsForInstance, so both modes
        /// see identical inputs.
        /// </summary>
        public Task StartTruncateLogsForInstance(string instanceName, AgentOracleLogsTruncationParameters logTruncationParameters)
        {
            return StartOperation("TruncateLogsForInstance", new UriTemplate("truncateLogsForInstance/{instanceName}"),
                new NameValueCollection { { "instanceName", WCFClientBase.ParameterEncoder.Encode(instanceName) } },
                new List<object> { instanceName, logTruncationParameters },
                uri => StartExecuteServiceCall<AgentOracleLogsTruncationParameters>(uri, logTruncationParameters, "POST"));
        }

        /// <summary>
        /// Uses the two-type-parameter ExecuteServiceCall: the first type argument is the decoded
        /// result and the second the request body. Whichever branch runs, its result is returned to
        /// the caller unchanged.
        /// </summary>
        public EnableArchiveLogModeOnDatabaseResult SwitchOracleDatabaseToArchiveLogMode(OracleInstanceMetadataCredentials instanceCredentials)
        {
            return InvokeOperationWithResult<EnableArchiveLogModeOnDatabaseResult>("SwitchOracleDatabaseToArchiveLogMode",
                new UriTemplate("switchOracleDatabaseToArchiveLogMode"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<EnableArchiveLogModeOnDatabaseResult, OracleInstanceMetadataCredentials>(uri, instanceCredentials, "POST"));
        }

        /// <summary>
        /// The returned task carries the same EnableArchiveLogModeOnDatabaseResult type as the
        /// blocking call, from either the in-memory or the remote branch.
        /// </summary>
        public Task<EnableArchiveLogModeOnDatabaseResult> StartSwitchOracleDatabaseToArchiveLogMode(OracleInstanceMetadataCredentials instanceCredentials)
        {
            return StartOperationWithResult<EnableArchiveLogModeOnDatabaseResult>("SwitchOracleDatabaseToArchiveLogMode",
                new UriTemplate("switchOracleDatabaseToArchiveLogMode"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<EnableArchiveLogModeOnDatabaseResult, OracleInstanceMetadataCredentials>(uri, instanceCredentials, "POST"));
        }

        /// <summary>
        /// The whole credentials collection travels as one POST body, so every listed instance goes
        /// out in a single request rather than one request per instance.
        /// </summary>
        public void ShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances)
        {
            InvokeOperation("ShutdownOracleInstances", new UriTemplate("shutdownOracleInstances"), new NameValueCollection(),
                new List<object> { instances },
                uri => ExecuteServiceCall<OracleInstanceMetadataCredentialsCollection>(uri, instances, "POST"));
        }

        public Task StartShutdownOracleInstances(OracleInstanceMetadataCredentialsCollection instances)
        {
            return StartOperation("ShutdownOracleInstances", new UriTemplate("shutdownOracleInstances"), new NameValueCollection(),
                new List<object> { instances },
                uri => StartExecuteServiceCall<OracleInstanceMetadataCredentialsCollection>(uri, instances, "POST"));
        }

        /// <summary>
        /// Same shape as ShutdownOracleInstances: one collection, one POST body and one operation
        /// call, with only the name and route differing.
        /// </summary>
        public void OpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances)
        {
            InvokeOperation("OpenDatabasesAfterRestore", new UriTemplate("openDatabasesAfterRestore"), new NameValueCollection(),
                new List<object> { instances },
                uri => ExecuteServiceCall<OracleInstanceMetadataCredentialsCollection>(uri, instances, "POST"));
        }

        public Task StartOpenDatabasesAfterRestore(OracleInstanceMetadataCredentialsCollection instances)
        {
            return StartOperation("OpenDatabasesAfterRestore", new UriTemplate("openDatabasesAfterRestore"), new NameValueCollection(),
                new List<object> { instances },
                uri => StartExecuteServiceCall<OracleInstanceMetadataCredentialsCollection>(uri, instances, "POST"));
        }

        /// <summary>
        /// POST with the single credentials object as body; the in-memory argument list holds that
        /// same object.
        /// </summary>
        public void DisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials)
        {
            InvokeOperation("DisableBackupModeForOracleDatabase", new UriTemplate("disableBackupModeForOracleDatabase"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<OracleInstanceMetadataCredentials>(uri, instanceCredentials, "POST"));
        }

        public Task StartDisableBackupModeForOracleDatabase(OracleInstanceMetadataCredentials instanceCredentials)
        {
            return StartOperation("DisableBackupModeForOracleDatabase", new UriTemplate("disableBackupModeForOracleDatabase"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<OracleInstanceMetadataCredentials>(uri, instanceCredentials, "POST"));
        }

        /// <summary>
        /// Unlike the POST operations above, this one and the instance-state operations that follow
        /// (open, reset-logs open, nomount startup, mount) send their body with PUT. The verb is a
        /// plain string passed through, so changing it changes the request method the agent
        /// receives.
        /// </summary>
        public void StartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials)
        {
            InvokeOperation("StartOracleInstanceService", new UriTemplate("startOracleInstanceService"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<OracleInstanceMetadataCredentials>(uri, instanceCredentials, "PUT"));
        }

        /// <summary>
        /// The double prefix appears because the async variant adds Start to an operation name that
        /// already begins with Start.
        /// </summary>
        public Task StartStartOracleInstanceService(OracleInstanceMetadataCredentials instanceCredentials)
        {
            return StartOperation("StartOracleInstanceService", new UriTemplate("startOracleInstanceService"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<OracleInstanceMetadataCredentials>(uri, instanceCredentials, "PUT"));
        }

        /// <summary>
        /// Same credentials type and verb as StartOracleInstanceService; only the operation name
        /// and route differ.
        /// </summary>
        public void OpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials)
        {
            InvokeOperation("OpenOracleDatabase", new UriTemplate("openOracleDatabase"), new NameValueCollection(),
                new List<object> { instanceMetadataCredentials },
                uri => ExecuteServiceCall<OracleInstanceMetadataCredentials>(uri, instanceMetadataCredentials, "PUT"));
        }

        public Task StartOpenOracleDatabase(OracleInstanceMetadataCredentials instanceMetadataCredentials)
        {
            return StartOperation("OpenOracleDatabase", new UriTemplate("openOracleDatabase"), new NameValueCollection(),
                new List<object> { instanceMetadataCredentials },
                uri => StartExecuteServiceCall<OracleInstanceMetadataCredentials>(uri, instanceMetadataCredentials, "PUT"));
        }

        /// <summary>
        /// Takes InstanceCredentials rather than OracleInstanceMetadataCredentials, so its body
        /// type differs from OpenOracleDatabase even though both use PUT.
        /// </summary>
        public void OpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials)
        {
            InvokeOperation("OpenOracleDatabaseResetLogs", new UriTemplate("openOracleDatabaseResetLogs"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<InstanceCredentials>(uri, instanceCredentials, "PUT"));
        }

        public Task StartOpenOracleDatabaseResetLogs(InstanceCredentials instanceCredentials)
        {
            return StartOperation("OpenOracleDatabaseResetLogs", new UriTemplate("openOracleDatabaseResetLogs"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<InstanceCredentials>(uri, instanceCredentials, "PUT"));
        }

        /// <summary>
        /// The operation name and the route differ here. StartOracleDatabaseBackup keys the
        /// in-memory call and the mark label, while the HTTP path is
        /// startOracleDatabaseBackupLevel0, so renaming one leaves the other untouched.
        /// </summary>
        public void StartOracleDatabaseBackup(RmanBackupArguments arguments)
        {
            InvokeOperation("StartOracleDatabaseBackup", new UriTemplate("startOracleDatabaseBackupLevel0"), new NameValueCollection(),
                new List<object> { arguments },
                uri => ExecuteServiceCall<RmanBackupArguments>(uri, arguments, "PUT"));
        }

        public Task StartStartOracleDatabaseBackup(RmanBackupArguments arguments)
        {
            return StartOperation("StartOracleDatabaseBackup", new UriTemplate("startOracleDatabaseBackupLevel0"), new NameValueCollection(),
                new List<object> { arguments },
                uri => StartExecuteServiceCall<RmanBackupArguments>(uri, arguments, "PUT"));
        }

        /// <summary>
        /// Returns a ulong decoded by the two-type-parameter ExecuteServiceCall, or typed by
        /// ExecuteInMemoryServiceCall&lt;ulong&gt; in in-memory mode. The incremental estimate
        /// below has the same shape with its own route.
        /// </summary>
        public ulong GetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials)
        {
            return InvokeOperationWithResult<ulong>("GetEstimatedOracleBaseBackupMaxSize",
                new UriTemplate("getEstimatedOracleBaseBackupMaxSize"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<ulong, InstanceCredentials>(uri, instanceCredentials, "POST"));
        }

        public Task<ulong> StartGetEstimatedOracleBaseBackupMaxSize(InstanceCredentials instanceCredentials)
        {
            return StartOperationWithResult<ulong>("GetEstimatedOracleBaseBackupMaxSize",
                new UriTemplate("getEstimatedOracleBaseBackupMaxSize"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<ulong, InstanceCredentials>(uri, instanceCredentials, "POST"));
        }

        /// <summary>
        /// Identical in body, verb and result type to the base-backup estimate; only the name and
        /// route select the incremental figure.
        /// </summary>
        public ulong GetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials)
        {
            return InvokeOperationWithResult<ulong>("GetEstimatedOracleIncrementalBackupMaxSize",
                new UriTemplate("getEstimatedOracleIncrementalBackupMaxSize"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<ulong, InstanceCredentials>(uri, instanceCredentials, "POST"));
        }

        public Task<ulong> StartGetEstimatedOracleIncrementalBackupMaxSize(InstanceCredentials instanceCredentials)
        {
            return StartOperationWithResult<ulong>("GetEstimatedOracleIncrementalBackupMaxSize",
                new UriTemplate("getEstimatedOracleIncrementalBackupMaxSize"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<ulong, InstanceCredentials>(uri, instanceCredentials, "POST"));
        }

        /// <summary>
        /// POSTs the export parameters. The method is void, so nothing from the reply reaches the
        /// caller.
        /// </summary>
        public void StartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters)
        {
            InvokeOperation("StartRmanBackupsExport", new UriTemplate("startRmanBackupsExport"), new NameValueCollection(),
                new List<object> { exportParameters },
                uri => ExecuteServiceCall<ExportToRemoteMachineParameters>(uri, exportParameters, "POST"));
        }

        public Task StartStartRmanBackupsExport(ExportToRemoteMachineParameters exportParameters)
        {
            return StartOperation("StartRmanBackupsExport", new UriTemplate("startRmanBackupsExport"), new NameValueCollection(),
                new List<object> { exportParameters },
                uri => StartExecuteServiceCall<ExportToRemoteMachineParameters>(uri, exportParameters, "POST"));
        }

        /// <summary>
        /// The operation name writes Startup while the route writes startUp. As with the backup
        /// route above, the two strings are independent of each other.
        /// </summary>
        public void StartupNoMountOracleInstance(InstanceCredentials instanceCredentials)
        {
            InvokeOperation("StartupNoMountOracleInstance", new UriTemplate("startUpNoMountOracleInstance"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<InstanceCredentials>(uri, instanceCredentials, "PUT"));
        }

        public Task StartStartupNoMountOracleInstance(InstanceCredentials instanceCredentials)
        {
            return StartOperation("StartupNoMountOracleInstance", new UriTemplate("startUpNoMountOracleInstance"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<InstanceCredentials>(uri, instanceCredentials, "PUT"));
        }

        /// <summary>
        /// The file list goes as a single PUT body; no check on its size or contents happens in
        /// this class, so an empty collection is still sent.
        /// </summary>
        public void RemoveDatabaseFiles(StringCollection files)
        {
            InvokeOperation("RemoveDatabaseFiles", new UriTemplate("removeDatabaseFiles"), new NameValueCollection(),
                new List<object> { files },
                uri => ExecuteServiceCall<StringCollection>(uri, files, "PUT"));
        }

        public Task StartRemoveDatabaseFiles(StringCollection files)
        {
            return StartOperation("RemoveDatabaseFiles", new UriTemplate("removeDatabaseFiles"), new NameValueCollection(),
                new List<object> { files },
                uri => StartExecuteServiceCall<StringCollection>(uri, files, "PUT"));
        }

        /// <summary>
        /// POSTs the control-file parameters as the only body and in-memory argument.
        /// </summary>
        public void RestoreControlFile(RestoreControlFileParameters restoreControlFileParameters)
        {
            InvokeOperation("RestoreControlFile", new UriTemplate("restoreControlFile"), new NameValueCollection(),
                new List<object> { restoreControlFileParameters },
                uri => ExecuteServiceCall<RestoreControlFileParameters>(uri, restoreControlFileParameters, "POST"));
        }

        public Task StartRestoreControlFile(RestoreControlFileParameters restoreControlFileParameters)
        {
            return StartOperation("RestoreControlFile", new UriTemplate("restoreControlFile"), new NameValueCollection(),
                new List<object> { restoreControlFileParameters },
                uri => StartExecuteServiceCall<RestoreControlFileParameters>(uri, restoreControlFileParameters, "POST"));
        }

        /// <summary>
        /// PUT with InstanceCredentials, the same body type as the nomount startup and reset-logs
        /// open operations.
        /// </summary>
        public void MountOracleDatabase(InstanceCredentials instanceCredentials)
        {
            InvokeOperation("MountOracleDatabase", new UriTemplate("mountOracleDatabase"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => ExecuteServiceCall<InstanceCredentials>(uri, instanceCredentials, "PUT"));
        }

        public Task StartMountOracleDatabase(InstanceCredentials instanceCredentials)
        {
            return StartOperation("MountOracleDatabase", new UriTemplate("mountOracleDatabase"), new NameValueCollection(),
                new List<object> { instanceCredentials },
                uri => StartExecuteServiceCall<InstanceCredentials>(uri, instanceCredentials, "PUT"));
        }

        /// <summary>
        /// Restoring data files uses PUT, while RestoreArchiveLogs and RecoverOracleDatabase below
        /// use POST. Each verb is fixed per operation, not per family.
        /// </summary>
        public void RestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters)
        {
            InvokeOperation("RestoreOracleDatabase", new UriTemplate("restoreOracleDatabase"), new NameValueCollection(),
                new List<object> { restoreDataFilesParameters },
                uri => ExecuteServiceCall<RestoreDataFilesParameters>(uri, restoreDataFilesParameters, "PUT"));
        }

        public Task StartRestoreOracleDatabase(RestoreDataFilesParameters restoreDataFilesParameters)
        {
            return StartOperation("RestoreOracleDatabase", new UriTemplate("restoreOracleDatabase"), new NameValueCollection(),
                new List<object> { restoreDataFilesParameters },
                uri => StartExecuteServiceCall<RestoreDataFilesParameters>(uri, restoreDataFilesParameters, "PUT"));
        }

        /// <summary>
        /// POSTs the archive-log restore parameters as the only body and in-memory argument.
        /// </summary>
        public void RestoreArchiveLogs(RestoreArchiveLogsParameters restoreArchiveLogsParameters)
        {
            InvokeOperation("RestoreArchiveLogs", new UriTemplate("restoreArchiveLogs"), new NameValueCollection(),
                new List<object> { restoreArchiveLogsParameters },
                uri => ExecuteServiceCall<RestoreArchiveLogsParameters>(uri, restoreArchiveLogsParameters, "POST"));
        }

        public Task StartRestoreArchiveLogs(RestoreArchiveLogsParameters restoreArchiveLogsParameters)
        {
            return StartOperation("RestoreArchiveLogs", new UriTemplate("restoreArchiveLogs"), new NameValueCollection(),
                new List<object> { restoreArchiveLogsParameters },
                uri => StartExecuteServiceCall<RestoreArchiveLogsParameters>(uri, restoreArchiveLogsParameters, "POST"));
        }

        /// <summary>
        /// POSTs the recovery parameters; void, so any outcome reaches the caller only as an
        /// exception.
        /// </summary>
        public void RecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters)
        {
            InvokeOperation("RecoverOracleDatabase", new UriTemplate("recoverOracleDatabase"), new NameValueCollection(),
                new List<object> { recoverParameters },
                uri => ExecuteServiceCall<RecoverOracleDatabaseParameters>(uri, recoverParameters, "POST"));
        }

        public Task StartRecoverOracleDatabase(RecoverOracleDatabaseParameters recoverParameters)
        {
            return StartOperation("RecoverOracleDatabase", new UriTemplate("recoverOracleDatabase"), new NameValueCollection(),
                new List<object> { recoverParameters },
                uri => StartExecuteServiceCall<RecoverOracleDatabaseParameters>(uri, recoverParameters, "POST"));
        }

        /// <summary>
        /// Catalog and uncatalog share the parameter type CatalogRmanBackupsParameters and the POST
        /// verb; only the operation name and route tell them apart.
        /// </summary>
        public void CatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters)
        {
            InvokeOperation("CatalogOracleRmanBackups", new UriTemplate("catalogOracleRmanBackups"), new NameValueCollection(),
                new List<object> { catalogRmanBackupsParameters },
                uri => ExecuteServiceCall<CatalogRmanBackupsParameters>(uri, catalogRmanBackupsParameters, "POST"));
        }

        public Task StartCatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters)
        {
            return StartOperation("CatalogOracleRmanBackups", new UriTemplate("catalogOracleRmanBackups"), new NameValueCollection(),
                new List<object> { catalogRmanBackupsParameters },
                uri => StartExecuteServiceCall<CatalogRmanBackupsParameters>(uri, catalogRmanBackupsParameters, "POST"));
        }

        /// <summary>
        /// Mirror of CatalogOracleRmanBackups with its own operation name and route.
        /// </summary>
        public void UncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters)
        {
            InvokeOperation("UncatalogOracleRmanBackups", new UriTemplate("uncatalogOracleRmanBackups"), new NameValueCollection(),
                new List<object> { catalogRmanBackupsParameters },
                uri => ExecuteServiceCall<CatalogRmanBackupsParameters>(uri, catalogRmanBackupsParameters, "POST"));
        }

        public Task StartUncatalogOracleRmanBackups(CatalogRmanBackupsParameters catalogRmanBackupsParameters)
        {
            return StartOperation("UncatalogOracleRmanBackups", new UriTemplate("uncatalogOracleRmanBackups"), new NameValueCollection(),
                new List<object> { catalogRmanBackupsParameters },
                uri => StartExecuteServiceCall<CatalogRmanBackupsParameters>(uri, catalogRmanBackupsParameters, "POST"));
        }

        /// <summary>
        /// The path string itself is the request body, with string as the generic body type. No
        /// null or empty check happens in this class.
        /// </summary>
        public void RemoveOracleRmanBackups(string backupsPath)
        {
            InvokeOperation("RemoveOracleRmanBackups", new UriTemplate("removeOracleRmanBackups"), new NameValueCollection(),
                new List<object> { backupsPath },
                uri => ExecuteServiceCall<string>(uri, backupsPath, "PUT"));
        }

        public Task StartRemoveOracleRmanBackups(string backupsPath)
        {
            return StartOperation("RemoveOracleRmanBackups", new UriTemplate("removeOracleRmanBackups"), new NameValueCollection(),
                new List<object> { backupsPath },
                uri => StartExecuteServiceCall<string>(uri, backupsPath, "PUT"));
        }

        /// <summary>
        /// Returns ArchiveLogsInfo from either the POST reply or the in-memory call. The same
        /// RmanArguments type is also the body of DeleteObsolete below.
        /// </summary>
        public ArchiveLogsInfo GetArchiveLogsInfo(RmanArguments rmanArguments)
        {
            return InvokeOperationWithResult<ArchiveLogsInfo>("GetArchiveLogsInfo",
                new UriTemplate("getArchiveLogsInfo"), new NameValueCollection(),
                new List<object> { rmanArguments },
                uri => ExecuteServiceCall<ArchiveLogsInfo, RmanArguments>(uri, rmanArguments, "POST"));
        }

        public Task<ArchiveLogsInfo> StartGetArchiveLogsInfo(RmanArguments rmanArguments)
        {
            return StartOperationWithResult<ArchiveLogsInfo>("GetArchiveLogsInfo",
                new UriTemplate("getArchiveLogsInfo"), new NameValueCollection(),
                new List<object> { rmanArguments },
                uri => StartExecuteServiceCall<ArchiveLogsInfo, RmanArguments>(uri, rmanArguments, "POST"));
        }

        /// <summary>
        /// Void counterpart that takes the same RmanArguments; nothing from the reply is returned.
        /// </summary>
        public void DeleteObsolete(RmanArguments rmanArguments)
        {
            InvokeOperation("DeleteObsolete", new UriTemplate("deleteObsolete"), new NameValueCollection(),
                new List<object> { rmanArguments },
                uri => ExecuteServiceCall<RmanArguments>(uri, rmanArguments, "POST"));
        }

        public Task StartDeleteObsolete(RmanArguments rmanArguments)
        {
            return StartOperation("DeleteObsolete", new UriTemplate("deleteObsolete"), new NameValueCollection(),
                new List<object> { rmanArguments },
                uri => StartExecuteServiceCall<RmanArguments>(uri, rmanArguments, "POST"));
        }

        /// <summary>
        /// Opens a mark in category WCF whose label joins the contract and the operation. For
        /// example, TruncateLogs gives
        /// Replay.Agent.Contracts.Oracle.IOracleManagement.TruncateLogs(). The tag is returned
        /// through the out parameter so the caller can close the same mark.
        /// </summary>
        private static WebPerformanceLogger BeginMark(string operation, out string tag)
        {
            // The logger is captured once and returned, so EndMark runs on the instance that
            // started the mark even if WebPerformanceLogger.Current refers to another one by then.
            WebPerformanceLogger performanceLogger = WebPerformanceLogger.Current;
            // Only a WebPerformanceLoggerImplementation gets a fresh GUID tag, which keeps
            // overlapping marks apart when Start operations run concurrently; any other logger
            // gets an empty tag.
            tag = performanceLogger is WebPerformanceLoggerImplementation ? Guid.NewGuid().ToString() : string.Empty;
            performanceLogger.StartMark(tag, "WCF", ManagementContract + "." + operation + "()");
            return performanceLogger;
        }

        /// <summary>
        /// Blocking dispatcher for void operations: it opens the mark, runs one of the two
        /// branches, then closes the mark.
        /// </summary>
        private void InvokeOperation(string operation, UriTemplate template, NameValueCollection parameters, List<object> arguments, Action<Uri> remoteCall)
        {
            string tag;
            WebPerformanceLogger performanceLogger = BeginMark(operation, out tag);
            // In-memory mode never binds the template, so the template values and ParameterEncoder
            // output are unused on this path; only the arguments list reaches the service.
            if (DoInMemoryCalls)
            {
                ExecuteInMemoryServiceCall(ManagementContract, operation, arguments);
            }
            else
            {
                // BindByName resolves the relative template against the oracle-scoped Uri and
                // substitutes values from parameters; templates without variables bind with the
                // empty collection.
                remoteCall(template.BindByName(Uri, parameters));
            }
            // Reached only after the call returns normally. An exception from either branch
            // propagates to the caller before this line runs.
            performanceLogger.EndMark(tag);
        }

        /// <summary>
        /// Same flow as InvokeOperation, but it keeps the value produced by whichever branch runs.
        /// </summary>
        private TResult InvokeOperationWithResult<TResult>(string operation, UriTemplate template, NameValueCollection parameters, List<object> arguments, Func<Uri, TResult> remoteCall)
        {
            string tag;
            WebPerformanceLogger performanceLogger = BeginMark(operation, out tag);
            // The result is captured before EndMark, so the mark spans the full call, including
            // decoding of the reply.
            TResult result = DoInMemoryCalls
                ? ExecuteInMemoryServiceCall<TResult>(ManagementContract, operation, arguments)
                : remoteCall(template.BindByName(Uri, parameters));
            performanceLogger.EndMark(tag);
            return result;
        }

        /// <summary>
        /// Async dispatcher for void operations. The mark opens synchronously, and the task from
        /// either branch gets a continuation that closes it.
        /// </summary>
        private Task StartOperation(string operation, UriTemplate template, NameValueCollection parameters, List<object> arguments, Func<Uri, Task> remoteCall)
        {
            string tag;
            WebPerformanceLogger performanceLogger = BeginMark(operation, out tag);
            Task task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall(ManagementContract, operation, arguments)
                : remoteCall(template.BindByName(Uri, parameters));
            // ContinueWith with no options runs once the task completes in any state, faulted or
            // cancelled included, so the mark closes either way. The original task is returned,
            // not the continuation, so callers see its own outcome, and EndMark may run before or
            // after their continuations. If a branch throws before returning a task, no
            // continuation is attached.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }

        /// <summary>
        /// Typed form of StartOperation: the continuation hangs off the Task&lt;TResult&gt;, and
        /// the caller receives that same task together with its result.
        /// </summary>
        private Task<TResult> StartOperationWithResult<TResult>(string operation, UriTemplate template, NameValueCollection parameters, List<object> arguments, Func<Uri, Task<TResult>> remoteCall)
        {
            string tag;
            WebPerformanceLogger performanceLogger = BeginMark(operation, out tag);
            Task<TResult> task = DoInMemoryCalls
                ? StartExecuteInMemoryServiceCall<TResult>(ManagementContract, operation, arguments)
                : remoteCall(template.BindByName(Uri, parameters));
            // As in StartOperation, the continuation's own task is discarded, so the caller's
            // await observes only the operation task.
            task.ContinueWith(t => performanceLogger.EndMark(tag));
            return task;
        }
    }
}
