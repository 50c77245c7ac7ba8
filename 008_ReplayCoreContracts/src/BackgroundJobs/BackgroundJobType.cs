using System.ComponentModel;
using Replay.Core.Contracts.BackgroundJobs.Resources;
using Replay.Localization.Base.Contracts;
using Display = System.ComponentModel.DataAnnotations.DisplayAttribute;

namespace Replay.Core.Contracts.BackgroundJobs
{
	/// <summary>
	///		Types of the background jobs.
	/// </summary>
	[DefaultValue(BackgroundJobType.Unsupported)]
	[TemplateDisplayNames]
	public enum BackgroundJobType
	{
		/// <summary>
		///		Unknown job type.
		/// </summary>
		Unsupported = 0,
		
		/// <summary>
		///		Reserved for LocalMountVolumeImageJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.LocalMountVolumeImageJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		LocalMountVolumeImageJob = -23,

		/// <summary>
		///		Reserved for TransferJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.VolumeTransferJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		VolumeTransferJob = -38,

		/// <summary>
		///		Reserved for RollupJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentRollupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentRollupJob = -5,

		/// <summary>
		///		Reserved for VolumeRollbackJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.VolumeRollbackJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		VolumeRollbackJob = -37,
		
		/// <summary>
		///		Reserved for ChildConsolidationJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ChildConsolidationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ChildConsolidationJob = 41,

		/// <summary>
		///		Reserved for CopyFilesJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CopyFilesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CopyFilesJob = -13,

		/// <summary>
		///		Reserved for CreateIsoJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CreateIsoJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CreateIsoJob = -12,

		/// <summary>
		///		Reserved for DatabaseAttachabilityJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DatabaseAttachabilityJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DatabaseAttachabilityJob = -14,

		/// <summary>
		///		Reserved for DatabaseChecksumCheckJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DatabaseChecksumCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DatabaseChecksumCheckJob = -15,

		/// <summary>
		///		Reserved for DatabaseMountabilityCheckJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DatabaseMountabilityCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DatabaseMountabilityCheckJob = -16,

		/// <summary>
		///		Reserved for DeleteBootCdTemporaryFilesJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteBootCdTemporaryFilesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteBootCdTemporaryFilesJob = -17,

		/// <summary>
		///		Reserved for DownloadAgentInstallerJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DownloadInstallerJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DownloadInstallerJob = -18,

		/// <summary>
		///		Reserved for DumpRepositoryStructureJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DumpRepositoryStructureJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DumpRepositoryStructureJob = -19,

		/// <summary>
		///		Reserved for ExportRegistryKeysJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ExportRegistryKeysJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ExportRegistryKeysJob = -20,

		/// <summary>
		///		Reserved for ExpandWimImageJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ExpandWimImageJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ExpandWimImageJob = -21,
		
		/// <summary>
		///		Reserved for LaunchAgentInstallerJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.LaunchInstallerJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		LaunchInstallerJob = -22,
		
		/// <summary>
		///		Reserved for LoadRecoveryPointsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.LoadRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		LoadRecoveryPointsJob = -24,
		
		/// <summary>
		///		Reserved for PackWimImageJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.PackWimImageJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		PackWimImageJob = -27,

		/// <summary>
		///		Reserved for ReplicationDeleteVolumeImagesJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationDeleteVolumeImagesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete]
		ReplicationDeleteVolumeImagesJob = -28,

		/// <summary>
		///		Reserved for ReplicationUpdateMetadataJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationUpdateMetadataJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ReplicationUpdateMetadataJob = -29,

		/// <summary>
		///		Reserved for ReplicationRollupJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationRollupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete]
		ReplicationRollupJob = -30,

		/// <summary>
		///		Reserved for ReplicationTransferJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationTransferJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ReplicationTransferJob = -31,

		/// <summary>
		///		Reserved for RemoteReplicationDeleteVolumeImagesJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationDeleteVolumeImagesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete]
		RemoteReplicationDeleteVolumeImagesJob = -32,
		
		/// <summary>
		///		Reserved for RemoteReplicationUpdateMetadataJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationUpdateMetadataJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RemoteReplicationUpdateMetadataJob = -33,
		
		/// <summary>
		///		Reserved for RemoteReplicationRollupJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationRollupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete]
		RemoteReplicationRollupJob = -34,

		/// <summary>
		///		Reserved for RemoteReplicationTransferJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationTransferJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RemoteReplicationTransferJob = -35,

		/// <summary>
		///		Reserved for UploadAgentLogsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.UploadAgentLogsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		UploadAgentLogsJob = -36,

		/// <summary>
		///		Reserved for WaitForOthersJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.WaitForOthersJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		WaitForOthersJob = -39,

		/// <summary>
		///		Reserved for ReplicationUploadExchangeDllsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationUploadExchangeDllsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ReplicationUploadExchangeDllsJob = -40,

		/// <summary>
		///		Reserved for RemoteReplicationUploadExchangeDllsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationUploadExchangeDllsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RemoteReplicationUploadExchangeDllsJob = -41,
		
		/// <summary>
		///		Reserved for CheckBackupStructureJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckBackupStructureJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckBackupStructureJob = -42,
		
		/// <summary>
		///		Reserved for DiskRollbackJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DiskRollbackJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DiskRollbackJob = -48,

		/// <summary>
		///		Reserved for FixIncompleteSnapshotsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FixIncompleteSnapshotsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		FixIncompleteSnapshotsJob = -43,

		/// <summary>
		///		Reserved for CheckBackupIndexOffsetsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckBackupIndexOffsetsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckBackupIndexOffsetsJob = -44,

		/// <summary>
		///		Reserved for ReplicationFixIncompleteSnapshotsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationFixIncompleteSnapshotsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ReplicationFixIncompleteSnapshotsJob = -45,

		/// <summary>
		///		Reserved for RemoteReplicationFixIncompleteSnapshotsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationFixIncompleteSnapshotsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RemoteReplicationFixIncompleteSnapshotsJob = -46,
		
		/// <summary>
		///		Reserved for ChildFixEsxVirtualMachineAllocatedBlocksJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ChildFixEsxVirtualMachineAllocatedBlocksJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ChildFixEsxVirtualMachineAllocatedBlocksJob = -47,

		/// <summary>
		///		Reserved for CheckBackupChecksumJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckBackupChecksumJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckBackupChecksumJob = -50,

		/// <summary>
		///		Reserved of AddCustomDriversJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddCustomDriversJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AddCustomDriversJob = -1,

		/// <summary>
		///		Reserved for AddUltraVncJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddUltraVncJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AddUltraVncJob = -2,

		/// <summary>
		///		Reserved for AgentAttachabilityJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentAttachabilityJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentAttachabilityJob = -3,

		/// <summary>
		///		Reserved for AgentPushInstallJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentPushInstallJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentPushInstallJob = -4,

		/// <summary>
		///		Reserved for AgentVolumesOrphanedCheckJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentVolumesOrphanedCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentVolumesOrphanedCheckJob = -6,

		/// <summary>
		///		Reserved for AgentVolumesCheckDiskJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentVolumesCheckDiskJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentVolumesCheckDiskJob = -7,

		/// <summary>
		///		Reserved for AgentVolumesMountCheckJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentVolumesMountCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentVolumesMountCheckJob = -8,

		/// <summary>
		///		Reserved for AgentVolumesReadCheckJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentVolumesReadCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentVolumesReadCheckJob = -9,
		
		/// <summary>
		///		Reserved for CheckRepositoryJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckRepositoryJob = -10,

		/// <summary>
		///		Reserved for CreateNetworkSettingsRegistryFileJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CreateNetworkSettingsRegistryFileJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CreateNetworkSettingsRegistryFileJob = -11,

		/// <summary>
		///		Reserved for MountRepositoryJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MountRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MountRepositoryJob = -25,

		/// <summary>
		///		Reserved for VolumeExportJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.VolumeExportJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		VolumeExportJob = -71,

		/// <summary>
		///		Reserved for RestoreArchiveJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RestoreArchiveJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RestoreArchiveJob = -72,

		/// <summary>
		///		Reserved for RelocateOutdatedRecoveryPointsJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RelocateOutdatedRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RelocateOutdatedRecoveryPointsJob = -80,

		/// <summary>
		///		Reserved for ProtectSharedVhdxJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ProtectSharedVhdxJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ProtectSharedVhdxJob = -86,

		/// <summary>
		///		Reserved for UpdateSharedVhdxMetadataJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.UpdateSharedVhdxMetadataJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		UpdateSharedVhdxMetadataJob = -88,

		/// <summary>
		///		Reserved for RemoveSharedVhdxJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoveSharedVhdxJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RemoveSharedVhdxJob = -98,

		/// <summary>
		///		Reserved for AddPackagesJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddPackagesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AddPackagesJob = -104,

		/// <summary>
		///		The job migrates an agent.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AgentMigrationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AgentMigrationJob = 39,
			
		/// <summary>
		///		The job auto updates the Replay agent.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AutoUpdateJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AutoUpdateJob = 1,

		/// <summary>
		///		Backup job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.BackupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		BackupJob = 2,

		/// <summary>
		///		The job builds the BMR boot CD for the computer.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.BootCdBuilderJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		BootCdBuilderJob = 3,

		/// <summary>
		///		Reserved for the BasicFtbuSetup.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.BasicFtbuSetupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		BasicFtbuSetupJob = 68,

		/// <summary>
		///		Job to gather diagnostic info from a range of servers.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CollectDiagnosticInfoJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CollectDiagnosticInfoJob = 4,
		
		/// <summary>
		///		Job to collect server logs.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CollectServerLogsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CollectServerLogsJob = 32,
		
		/// <summary>
		///		Performs the recovery point checksum check background job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ChecksumCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ChecksumCheckJob = 5,

		/// <summary>
		///		Performs the recovery point check background job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckAgentRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckAgentRecoveryPointsJob = 6,

		/// <summary>
		///		Deletes the agent and the recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteAgentJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteAgentJob = 7,

		/// <summary>
		///		Job to remove agent's recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteAllRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteAllRecoveryPointsJob = 8,

		/// <summary>
		///		Job to delete a recovery points chain.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteRecoveryPointsChainJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteRecoveryPointsChainJob = 9,

		/// <summary>
		///		Deletes or unlinks volume images for the specified volume.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteVolumeImagesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteVolumeImagesJob = 10,

		/// <summary>
		///		Downloads recovery points and Exchange DLLs from the cloud into local repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DownloadFromCloudJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DownloadFromCloudJob = 11,

		/// <summary>
		///		Download the latest Exchange DLLs and stores them in the repository and global object storage.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DownloadExchangeDllsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DownloadExchangeDllsJob = 12,

		/// <summary>
		///		The job that exports recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ExportJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ExportJob = 13,

		/// <summary>
		///		Index file deleting job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.IndexFileDeleteJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		IndexFileDeleteJob = 14,

		/// <summary>
		///		Local mount a recovery point (agent, esx virtual machine or hyper v virtual machine).
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.LocalMountRecoveryPointJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		LocalMountRecoveryPointJob = 15,

		/// <summary>
		///		Create an archive and deletes unnecessary recovery points depending on archivation policy.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MaintainRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MaintainRepositoryJob = 16,

		/// <summary>
		///		Mountability check background job for an agent's recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MountabilityCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MountabilityCheckJob = 17,

		/// <summary>
		///		Attachability and file systems recovery checks background job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.NightlyAttachabilityJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		NightlyAttachabilityJob = 18,

		/// <summary>
		///		Serializes and stores deduplication cache on the disk.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.PersistDedupeCacheJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		PersistDedupeCacheJob = 19,

		/// <summary>
		///		Installs the Replay agent on the remote computer.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.PushInstallJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		PushInstallJob = 20,

		/// <summary>
		///		Background job for the replication process (master job).
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ReplicationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ReplicationJob = 21,

		/// <summary>
		///		Background job for the remote replication process (master job).
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoteReplicationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[NonRetrying]
		RemoteReplicationJob = 22,

		/// <summary>
		///		Attachability check background job for an esx recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RecoveryPointAttachabilityJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RecoveryPointAttachabilityJob = 23,

		/// <summary>
		///		Restore a recovery point job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RestoreJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RestoreJob = 24,

		/// <summary>
		///		The job performs the combining recovery points for the volume into one file.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RollbackJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RollbackJob = 25,

		/// <summary>
		///		Job to perform the combining of merge series for the device.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RollupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RollupJob = 26,
			
		/// <summary>
		///		The job that copies recovery points to the cloud.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.TransferJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		TransferJob = 27,

		/// <summary>
		///		Copies recovery points into the cloud.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.UploadToCloudJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		UploadToCloudJob = 28,

		/// <summary>
		///		Uploads Core logs and sends it to the cloud.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.UploadCoreLogsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		UploadCoreLogsJob = 29,

		/// <summary>
		///		Uploads updated Exchange DLLs to the cloud from the core (if needed).
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.UploadExchangeDllsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("The job was transformed to replication's child job.")]
		UploadExchangeDllsJob = 30,

		/// <summary>
		///		Deletes all specified recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AdHocDeleteRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AdHocDeleteRecoveryPointsJob = 31,

		/// <summary>
		///		Job to export the volume images tree.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ExportVolumeImagesTreeJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ExportVolumeImagesTreeJob = 33,

		/// <summary>
		///		Checks the physical structure of the backup.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckBackupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckBackupJob = 34,

		/// <summary>
		///		Deletes all not linked snapshots (part of the file system structure of the backup) after an interruption.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteOrphanVolumeImagesChainJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteOrphanVolumeImagesChainJob = 35,

		/// <summary>
		///		Process data returned by the agent's part (add virtual machines) of Add VMware virtual machines' wizard.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddEsxVirtualMachineAgentsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AddEsxVirtualMachineAgentsJob = 36,

		/// <summary>
		///		The job that adds Hyper-V agents.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddHyperVAgentsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		AddHyperVAgentsJob = 37,

		/// <summary>
		///		The job that merges esx server agents.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MergeEsxServerAgentJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MergeEsxServerAgentJob = 38,

		/// <summary>
		///		The job that consolidates ESX virtual machines.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.EsxVirtualMachinesConsolidationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		EsxVirtualMachinesConsolidationJob = 40,

		/// <summary>
		///		The job that creates boot USB drive for the computer.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CreateBmrUsbKeyJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CreateBmrUsbKeyJob = 42,

		/// <summary>
		///		The job to Fix ESX virtual machine(s) allocated blocks.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FixEsxVirtualMachineAllocatedBlocksJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		FixEsxVirtualMachineAllocatedBlocksJob = 43,

		/// <summary>
		///		The job that deletes obsolete recovery points of the agent depending on its retention policy.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteObsoleteRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		DeleteObsoleteRecoveryPointsJob = 44,
			
		/// <summary>
		///		The job checks the integrity of the repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckRepositoryIntegrityJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckRepositoryIntegrityJob = 45,

		/// <summary>
		///		The job that saves core state in FixedFs.dat.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.PersistCoreStateJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		PersistCoreStateJob = 46,

		/// <summary>
		///		The job that restores .wim images to hard disk drive and select which partitions should be created.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MrRestoreJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MrRestoreJob = 47,

		/// <summary>
		///		The job that fixes incomplete snapshots in 'Possibly detached' state.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FixIncompleteSnapshotsDetachedJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		FixIncompleteSnapshotsDetachedJob = 48,

		/// <summary>
		///		The job to optimize the repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RepositoryOptimizationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RepositoryOptimizationJob = 49,

		/// <summary>
		///		The job to restore the repository from cloud.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RepositoryReanimateJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RepositoryReanimateJob = 50,

		/// <summary>
		///		The job to update O3E Service.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3EServiceUpgradeJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		O3EServiceUpgradeJob = 51,

		/// <summary>
		///		Job for creating a repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CreateRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CreateRepositoryJob = 53,

		/// <summary>
		///		Job for deleting a repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteRepositoryJob = 54,

		/// <summary>
		///		The job to enable Change Block Tracking for ESX virtual machine.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.EnableEsxChangeBlockTrackingJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		EnableEsxChangeBlockTrackingJob = 55,

		/// <summary>
		///		The job to enable Change Block Tracking inside child job for ESX virtual machine.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ChildEnableEsxChangeBlockTrackingJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ChildEnableEsxChangeBlockTrackingJob = 56,

		/// <summary>
		///		Job to clean repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3ECleanerJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		O3ECleanerJob = 57,

		/// <summary>
		///		Job for cleaning a repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3ECleanRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		O3ECleanRepositoryJob = 59,

		/// <summary>
		///		Job for daily deleting of obsolete recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.NightlyDeferredDeleteJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		NightlyDeferredDeleteJob = 60,
			
		/// <summary>
		///		The job to restart O3E Server.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RestartO3EServerJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RestartO3EServerJob = 61,

		/// <summary>
		///		The job to perform search operations for a file.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FileSearchJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		FileSearchJob = 62,

		/// <summary>
		///		Job that restores a file from a system RP.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FileRestoreJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		FileRestoreJob = 63,

		/// <summary>
		/// 	The job to deploy VM from recovery point to hypervisor
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeployCloudVirtualMachineJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeployCloudVirtualMachineJob = 64,

		/// <summary>
		/// 	The job to remove single Hyper-V virtual machine or every machine on the host
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteHyperVAgentJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteHyperVAgentJob = 65,

		/// <summary>
		/// 	The job to remove whole Hyper-V server
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteHyperVServerJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteHyperVServerJob = 66,

		/// <summary>
		/// 	The job to add Hyper-V server agents
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddHyperVServerAgentAutoDeployJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AddHyperVServerAgentAutoDeployJob = 67,

		/// <summary>
		/// 	The job to provision storage
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.StorageProvisioningJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		StorageProvisioningJob = 69,

		/// <summary>
		/// 	The job to provision restore
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RestoreProvisioningJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RestoreProvisioningJob = 70,

		/// <summary>
		///		The job to transfer recovery points to a cloud device.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CloudReplicationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CloudReplicationJob = 71,

		/// <summary>
		///		The job to check consistency of Oracle database on a recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleIntegrityCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleIntegrityCheckJob = 72,
			
		/// <summary>
		///		The job to truncate Oracle database logs on a recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleLogTruncationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleLogTruncationJob = 73,

		/// <summary>
		///		The job of enabling archivelog mode on the Oracle database on a recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.EnableArchiveLogModeJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		EnableArchiveLogModeJob = 74,

		/// <summary>
		/// 	The Job to restore a O3E repository from phantom storage. Phantom replays operations, fix data integrity and move files if necessary.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3EPhantomRepositoryReanimateJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		O3EPhantomRepositoryReanimateJob = 75,

		/// <summary>
		/// 	The Job to restore a O3E repository from phantom storage without any data. Make the same checks for data integrity such as O3EPhantomRepositoryReanimateJob.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3EPhantomCreateRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		O3EPhantomCreateRepositoryJob = 76,

		/// <summary>
		///		The job that start exchange database on .wim image.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MrOpenExchangeDatabaseJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MrOpenExchangeDatabaseJob = 77,

		/// <summary>
		///		Start the Oracle database in the volume.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleRemountJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleRemountJob = 78,

		/// <summary>
		///		The job that start search files and folders in image.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MrSearchJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MrSearchJob = 79,

		/// <summary>
		///		The job that backups database.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleDatabaseBackupJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleDatabaseBackupJob = 80,

		/// <summary>
		///		The job exports Oracle RMAN backup.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleRmanBackupExportJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleRmanBackupExportJob = 81,

		/// <summary>
		/// The job that maintains Oracle Database related data for recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleDatabaseRestoreJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleDatabaseRestoreJob = 82,

		/// <summary>
		///		Job to remove Oracle Database data's recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteAllOracleDatabaseRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteAllOracleDatabaseRecoveryPointsJob = 83,

		/// <summary>
		///		Job to delete an Oracle Database data's recovery points chain.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteOracleDatabaseRecoveryPointsChainJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteOracleDatabaseRecoveryPointsChainJob = 84,

		/// <summary>
		///		Job to retrieve recovery points from Glacier.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.GlacierRetrieveJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		GlacierRetrieveJob = -90,

		/// <summary>
		///		Job to enable archivelog mode on database on the recovery point.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.EnableArchiveLogModeOnDatabaseJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		EnableArchiveLogModeOnDatabaseJob = -91,

		/// <summary>
		///		Job to restore a O3E repository from phantom storage.
		/// </summary>
		/// <remarks>
		///		The job replays operations, fix data integrity and move files if necessary.
		/// </remarks>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3EPhantomRegisterRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		O3EPhantomRegisterRepositoryJob = -92,

		/// <summary>
		///		Reserved for the AddAgentJob job type.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.AddAgentJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		AddAgentJob = -93,

		/// <summary>
		///		The job to refresh the metadata for agents of a recovery point with signature.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RefreshAgentsMetadataJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RefreshAgentsMetadataJob = -94,

		/// <summary>
		///		The job to refresh the metadata for agent of a recovery point with signature.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RefreshAgentMetadataJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RefreshAgentMetadataJob = -95,

		/// <summary>
		///		Start the Oracle database on the volume.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleRemountDatabaseJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleRemountDatabaseJob = -96,

		/// <summary>
		///		The job to remove HyperV recovery point's SVD folders.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RemoveSharedVirtualDisksJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RemoveSharedVirtualDisksJob = -97,

		/// <summary>
		///		The job that export Oracle RMAN backup to remote location
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleRmanBackupExportToRemoteJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleRmanBackupExportToRemoteJob = -99,

		/// <summary>
		/// The job to rollback configuration of Oracle Database.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleDatabaseRollbackJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleDatabaseRollbackJob = -100,

		/// <summary>
		///		Job to load Oracle Database data's recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.LoadOracleDatabaseRecoveryPointsJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		LoadOracleDatabaseRecoveryPointsJob = -101,

		/// <summary>
		///		The job to remove and refresh configuration of Volume.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ConfigurationRollbackJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ConfigurationRollbackJob = -102,
		/// <summary>
		///		The job to load configuration of Volume.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ConfigurationExportJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ConfigurationExportJob = -103,

		/// <summary>
		///		Clears the staging area (restore destination folder).
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ClearStagingAreaJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		ClearStagingAreaJob = 1001,

		/// <summary>
		///		The job recounts record references.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RecountRecordReferencesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		RecountRecordReferencesJob = 1002,

		/// <summary>
		///		The job deletes non-empty folders under DVM directory.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DvmRebuildRootDirectoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		[System.Obsolete("Not used anywhere.")]
		DvmRebuildRootDirectoryJob = 1003,

		/// <summary>
		///		The job to resize Deduplication cache file.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ResizeDedupeCacheJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ResizeNasDedupeCacheJob = 1004,

		/// <summary>
		///		The job to delete duplicate volume images.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DeleteDuplicateVolumeImagesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DeleteDuplicateVolumeImagesJob = -57,

		/// <summary>
		///		The job to fix epoch numbers.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FixEpochNumbersJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		FixEpochNumbersJob = -58,

		/// <summary>
		///		The job to fix deduplication cache inconsistencies.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.FixDedupeCacheJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		FixDedupeCacheJob = -60,

		/// <summary>
		///		The job to perform readability checks of volumes

		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RepositoryVolumesReadCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RepositoryVolumesReadCheckJob = -61,

		/// <summary>
		///		The job to check backup's data size.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckBackupDataSizeJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckBackupDataSizeJob = -62,

		/// <summary>
		///		The job for recalculating dedpulication cache by the formula.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RecalculateDeduplicationCacheJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RecalculateDeduplicationCacheJob = -63,

		/// <summary>
		///		The job to perform readability checks of repository

		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CheckRepositoryReadJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CheckRepositoryReadJob = -67,

		/// <summary>
		///		Job to deploy O3E Service to another repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.O3EServiceDeployJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		O3EServiceDeployJob = -68,

		/// <summary>
		///		The job registers a repository.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RegisterRepositoryJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RegisterRepositoryJob = -69,

		/// <summary>
		///		The job protects a virtual machine by installing Volume or making sure it's protected by hypervisor.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ProtectEsxVirtualMachineJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ProtectEsxVirtualMachineJob = -73,

		/// <summary>
		///		Index file deleting child job.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.ChildIndexFileDeleteJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		ChildIndexFileDeleteJob = -74,

		/// <summary>
		///		The job to restart O3E server activities.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RestartO3EServerActionJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RestartO3EServerActionJob = -75,

		/// <summary>
		///		The job to stop O3E server activities.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.StopO3EServerActivitiesJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		StopO3EServerActivitiesJob = -76,

		/// <summary>
		///		The job to perform search operations for a file on script host mount.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MountedVolumeFileSearchJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MountedVolumeFileSearchJob = -77,

		/// <summary>
		///		Job that restores files from a system RP on the script host mount.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.MountedVolumeFileRestoreJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		MountedVolumeFileRestoreJob = -78,

		/// <summary>
		///		Job that searches files from a system RP on the volume mount path.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.DirectVolumeFileSearchJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		DirectVolumeFileSearchJob = -79,
		
		/// <summary>
		///		The job to create a Volume for Replay Virtual Appliance volume
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CreateApplianceVolumeJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CreateApplianceVolumeJob = -81,

		/// <summary>
		/// 	The job to restore Replay Virtual Appliance configuration from the Administration for Replay Virtual Appliance volume
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.RestoreApplianceConfigurationJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		RestoreApplianceConfigurationJob = -82,

		/// <summary>
		///		The job that sends recovery point to a gateway cloud device.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.CloudReplicationTransferJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		CloudReplicationTransferJob = -85,

		/// <summary>
		///		The job to check consistency of Oracle Database on a Volume.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.OracleDatabaseIntegrityCheckJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		OracleDatabaseIntegrityCheckJob = -87,

		/// <summary>
		///		The job to update recovery points.
		/// </summary>
		[Display(Name = nameof(BackgroundJobsTypeLocalization.UpdateHyperVVirtualMachineMetadataJob), ResourceType = typeof(BackgroundJobsTypeLocalization))]
		UpdateHyperVVirtualMachineMetadataJob = -89,
	}
}
