/*
 * Publishes backup and restore administration as a WCF service with HTTP routes. It starts
 * backups, restores and backup checks, saves and controls scheduled archives, and reads backup
 * manifests and per-agent recovery-point info from a BackupLocation. It also verifies backup and
 * restore locations and maps agents to repositories for a restore. Start operations return a Guid
 * to the HTTP caller, while IBackupService returns an IBackgroundJob for backups and restores.
 * Scheduled-archive control posts a GuidCollection of schedule ids and mirrors
 * IScheduledBackupService. Every operation declares ServerError as its fault contract.
 */
using System;
using System.ComponentModel;
using System.ServiceModel;
using System.ServiceModel.Web;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.Backup.Checks;
using Replay.Core.Contracts.Backup.Locations;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Replication;
using Replay.Core.Contracts.Scheduling;
using Replay.Core.Contracts.Settings;
using Replay.ServiceHost.Contracts.Hosting;
using WCFClientBase;
using BackgroundJobInfoCollection = Replay.Core.Contracts.BackgroundJobs.BackgroundJobInfoCollection;

namespace Replay.Core.Contracts.Backup
{
    [ServiceContract(Namespace = Constants.ManagementApiNameSpaceVersion20100501)]
    [ManagementService("backup/")]
    [Description("This interface manages backups, scheduled backups, and restores. " +
        "Through this interface, backups and restores can be started and updated. " +
        "In addition, scheduled backups can be paused, resumed, forced, or deleted; verification of backup and " +
        "restore locations, as well as starting backup checks can be accomplished via this interface.")]
	[Settings(Groups.Services, SubGroups.Backup, Order = (int)ServiceGroupsOrder.Backup)]
	public interface IBackupManagement
    {
        /// <summary>
        /// Returns a Guid here, whereas IBackupService.StartBackup returns an IBackgroundJob, so
        /// the two contracts differ in result type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = "POST", UriTemplate = "backup")]
        [Description("Starts a backup.")]
        [FaultContract(typeof(ServerError))]
        Guid StartBackup(
            BackupJobRequest request);

        /// <summary>
        /// The RestoreJobRequest travels in the POST body. As with StartBackup, this yields a Guid,
        /// while IBackupService.StartRestore yields an IBackgroundJob.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "restore")]
        [Description("Starts a restore.")]
        [FaultContract(typeof(ServerError))]
        Guid StartRestore(
            RestoreJobRequest request);

        /// <summary>
        /// Scheduled backups and scheduled restores are saved through separate routes, each with
        /// its own configuration type.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "saveScheduledBackupSettings")]
        [Description("Saves scheduled backup.")]
        [FaultContract(typeof(ServerError))]
        void SaveScheduledBackupSettings(
            ScheduledBackupJobConfiguration scheduledBackupSettings);

        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "saveScheduledRestoreSettings")]
        [Description("Saves scheduled restore.")]
        [FaultContract(typeof(ServerError))]
        void SaveScheduledRestoreSettings(
            ScheduledRestoreJobConfiguration scheduledRestoreSettings);

        /// <summary>
        /// Returns the same ScheduledArchivesSettings type that IScheduledBackupService exposes as
        /// its ScheduledBackups property.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "scheduledBackups")]
        [Description("Gets the all settings for an existing scheduled backups.")]
        [FaultContract(typeof(ServerError))]
        ScheduledArchivesSettings GetScheduledBackups();

        /// <summary>
        /// Force, pause, resume and delete each post a GuidCollection of schedule ids to their own
        /// route. Each mirrors the IScheduledBackupService method of the same name, one for one.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "forceScheduledBackups")]
        [Description("Force scheduled archives.")]
        [FaultContract(typeof(ServerError))]
        void ForceScheduledBackup(
            GuidCollection schedules);

        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "pauseScheduledBackups")]
        [Description("Pauses scheduled archives.")]
        [FaultContract(typeof(ServerError))]
        void PauseScheduledBackup(
            GuidCollection schedules);

        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "resumeScheduledBackups")]
        [Description("Resumes scheduled archives.")]
        [FaultContract(typeof(ServerError))]
        void ResumeScheduledBackup(
            GuidCollection schedules);

        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "deleteScheduledBackups")]
        [Description("Deletes scheduled archives.")]
        [FaultContract(typeof(ServerError))]
        void DeleteScheduledBackup(
            GuidCollection schedules);

        /// <summary>
        /// jobId is a path string naming an existing backup job, and the BackupLocation in the body
        /// is the only other value supplied.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "backup/update/{jobId}")]
        [Description("Updates the job request for an existing backup.")]
        [FaultContract(typeof(ServerError))]
        void UpdateBackup(
            string jobId,
            BackupLocation location);

        /// <summary>
        /// Has the same shape as UpdateBackup but is routed under restore/update and maps to
        /// IBackupService.UpdateRestore.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "restore/update/{jobId}")]
        [Description("Updates the job request for an existing backup.")]
        [FaultContract(typeof(ServerError))]
        void UpdateRestore(
            string jobId,
            BackupLocation location);

        /// <summary>
        /// Reads manifests through POST because the BackupLocation travels in the body. It returns
        /// a collection of manifests, whereas GetBackupManifest narrows the result to one core id.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "metadataAll")]
        [Description("Gets the all metadata for an existing backup.")]
        [FaultContract(typeof(ServerError))]
        BackupManifestCollection GetBackupManifests(
            BackupLocation location);

        /// <summary>
        /// requestedCoreId comes from the path as a string, while the location still comes from the
        /// body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "metadataByCore/{requestedCoreId}")]
        [Description("Gets the metadata for an existing core’s backup by coreId.")]
        [FaultContract(typeof(ServerError))]
        BackupManifest GetBackupManifest(
            string requestedCoreId,
            BackupLocation location);

        /// <summary>
        /// Looks up recovery-point info for one agent at the location without naming a core. The
        /// ByCore variant below adds the core id to the route.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "metadataByCore/agents/{agentId}")]
        [Description("Gets the metadata for an existing agent’s backup by agentId.")]
        [FaultContract(typeof(ServerError))]
        RecoveryPointBackupInfoCollection GetBackupAgentRecoveryPointsInfo(
            string agentId,
            BackupLocation location);

        /// <summary>
        /// Combines the core and agent ids from the path with the location in the body.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "metadataByCore/{requestedCoreId}/agents/{agentId}")]
        [Description("Gets the metadata for an existing agent’s backup by agentId and coreId.")]
        [FaultContract(typeof(ServerError))]
        RecoveryPointBackupInfoCollection GetBackupAgentRecoveryPointsInfoByCore(
            string requestedCoreId,
            string agentId,
            BackupLocation location);

        /// <summary>
        /// The using alias at the top binds BackgroundJobInfoCollection to the BackgroundJobs type,
        /// which avoids ambiguity among the many imported namespaces.
        /// </summary>
        [OperationContract]
        [WebGet(UriTemplate = "waiting")]
        [Description("Gets a list of waiting backup and restore jobs.")]
        [FaultContract(typeof(ServerError))]
        BackgroundJobInfoCollection GetWaitingJobs();

        /// <summary>
        /// Because it returns nothing, a void verification can report a problem only by failing the
        /// call, which callers see as the declared fault. IBackupService.VerifyBackupLocation adds
        /// a requestWritePermissions flag that this route does not expose.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "verifyBackupLocation")]
        [Description("Verifies whether correct file system path is specified as backup location and backup can be put at this path.")]
        [FaultContract(typeof(ServerError))]
        void VerifyBackupLocation(BackupLocation backupLocation);

        /// <summary>
        /// Routed as verifyCanStartRestore. Like VerifyBackupLocation, it reports a problem only by
        /// failing the call.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "verifyCanStartRestore")]
        [Description("Verifies whether backup job has been completed for specified location and core.")]
        [FaultContract(typeof(ServerError))]
        void VerifyRestoreLocation(BackupLocation backupLocation);

        /// <summary>
        /// Returns a Guid, the same result type as IBackupService.StartCheckBackup.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "checkBackup")]
        [Description("Starts a backup's check.")]
        [FaultContract(typeof(ServerError))]
        Guid StartCheckBackup(
            CheckBackupJobRequest request);

        /// <summary>
        /// defaultRepositoryId arrives as a path string and the agent ids arrive in the body. The
        /// result relates those agents to repositories for a restore.
        /// </summary>
        [OperationContract]
        [WebInvoke(Method = Constants.RESTfulActionPost, UriTemplate = "agentsRepositoriesForRestore/{defaultRepositoryId}")]
        [Description("Gets the repositories for replicated agents.")]
        [FaultContract(typeof(ServerError))]
        AgentRepositoryRelationshipCollection GetAgentsRepositoriesForRestore(
            string defaultRepositoryId,
            AgentIdsCollection agentIds);
    }
}
