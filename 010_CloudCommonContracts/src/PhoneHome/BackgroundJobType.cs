namespace Cloud.Common.Contracts.PhoneHome
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Defines background job type.
    /// </summary>
    [DefaultValue(BackgroundJobType.Unsupported)]
    public enum BackgroundJobType
    {
        #region Constants

        /// <summary>
        /// A default value for old versions of applications.
        /// </summary>
        Unsupported = 0,

        /// <summary>
        /// See Core.Model.Jobs2.AutoUpdateJob class.
        /// </summary>
        AutoUpdateJob = 1,

        /// <summary>
        /// See Core.Model.Jobs2.BackupJob class.
        /// </summary>
        BackupJob = 2,

        /// <summary>
        /// See Core.Model.Jobs2.BootCdBuilderJob class.
        /// </summary>
        BootCdBuilderJob = 3,

        /// <summary>
        /// See Core.Model.Jobs2.CollectDiagnosticInfoJob class.
        /// </summary>
        CollectDiagnosticInfoJob = 4,

        /// <summary>
        /// See Core.Model.Jobs2.ChecksumCheckJob class.
        /// </summary>
        ChecksumCheckJob = 5,

        /// <summary>
        /// See Core.Model.Jobs2.CheckAgentRecoveryPointsJob class.
        /// </summary>
        CheckAgentRecoveryPointsJob = 6,

        /// <summary>
        /// See Core.Model.Jobs2.DeleteAgentJob class.
        /// </summary>
        DeleteAgentJob = 7,

        /// <summary>
        /// See Core.Model.Jobs2.DeleteAllRecoveryPointsJob class.
        /// </summary>
        DeleteAllRecoveryPointsJob = 8,

        /// <summary>
        /// See Core.Model.Jobs2.DeleteRecoveryPointsChainJob class.
        /// </summary>
        DeleteRecoveryPointsChainJob = 9,

        /// <summary>
        /// See Core.Model.Jobs2.DeleteVolumeImagesJob class.
        /// </summary>
        DeleteVolumeImagesJob = 10,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.DownloadFromCloudJob class.
        /// </summary>
        DownloadFromCloudJob = 11,

        /// <summary>
        /// See Core.Model.Jobs2.DownloadExchangeDllsJob class.
        /// </summary>
        DownloadExchangeDllsJob = 12,

        /// <summary>
        /// See Core.Model.Jobs2.ExportJob class.
        /// </summary>
        ExportJob = 13,

        /// <summary>
        /// See Core.Model.Jobs2.IndexFileDeleteJob class.
        /// </summary>
        IndexFileDeleteJob = 14,

        /// <summary>
        /// See Core.Model.Jobs2.LocalMountRecoveryPointJob class.
        /// </summary>
        LocalMountRecoveryPointJob = 15,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.MaintainRepositoryJob class.
        /// </summary>
        MaintainRepositoryJob = 16,

        /// <summary>
        /// See Core.Model.Jobs2.MountabilityCheckJob class.
        /// </summary>
        MountabilityCheckJob = 17,

        /// <summary>
        /// See Core.Model.Jobs2.NightlyAttachabilityJob class.
        /// </summary>
        NightlyAttachabilityJob = 18,

        /// <summary>
        /// See Core.Model.Jobs2.PersistDedupeCacheJob class.
        /// </summary>
        PersistDedupeCacheJob = 19,

        /// <summary>
        /// See Core.Model.Jobs2.PushInstallJob class.
        /// </summary>
        PushInstallJob = 20,

        /// <summary>
        /// See Core.Model.Jobs2.ReplicationJob class.
        /// </summary>
        ReplicationJob = 21,

        /// <summary>
        /// See Core.Model.Jobs2.RemoteReplicationJob class.
        /// </summary>
        RemoteReplicationJob = 22,

        /// <summary>
        /// See Core.Model.Jobs2.RecoveryPointAttachabilityJob class.
        /// </summary>
        RecoveryPointAttachabilityJob = 23,

        /// <summary>
        /// See Core.Model.Jobs2.RestoreJob class.
        /// </summary>
        RestoreJob = 24,

        /// <summary>
        /// See Core.Model.Jobs2.RollbackJob class.
        /// </summary>
        RollbackJob = 25,

        /// <summary>
        /// See Core.Model.Jobs2.RollupJob class.
        /// </summary>
        RollupJob = 26,

        /// <summary>
        /// See Core.Model.Jobs2.TransferJob class.
        /// </summary>
        TransferJob = 27,
        
        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.UploadToCloudJob class.
        /// </summary>
        UploadToCloudJob = 28,

        /// <summary>
        /// See Core.Model.Jobs2.UploadCoreLogsJob class.
        /// </summary>
        UploadCoreLogsJob = 29,

        /// <summary>
        /// The value exists only for backward compatibility.
        /// See Core.Model.Jobs2.UploadExchangeDllsJob class.
        /// </summary>
        [Obsolete("The job was transformed to replication's child job.")]
        UploadExchangeDllsJob = 30,

        /// <summary>
        /// See Core.Model.Jobs2.AdHocDeleteRecoveryPointsJob class.
        /// </summary>
        AdHocDeleteRecoveryPointsJob = 31,

        /// <summary>
        /// See Core.Model.Jobs2.CollectServerLogsJob class.
        /// </summary>
        CollectServerLogsJob = 32,

        /// <summary>
        /// See Core.Model.Jobs2.ExportVolumeImagesTreeJob class.
        /// </summary>
        ExportVolumeImagesTreeJob = 33,

        /// <summary>
        /// See Core.Model.Jobs2.CheckBackupJob class.
        /// </summary>
        CheckBackupJob = 34,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.DeleteOrphanVolumeImagesChainJob class.
        /// </summary>
        DeleteOrphanVolumeImagesChainJob = 35,

        /// <summary>
        /// See Core.Model.Jobs2.AddEsxVirtualMachineAgentsJob class.
        /// </summary>
        AddEsxVirtualMachineAgentsJob = 36,

        /// <summary>
        /// See Core.Model.Jobs2.MrSearchJob class.
        /// </summary>
        MrSearchJob = 37,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.MergeEsxServerAgentJob class.
        /// </summary>
        MergeEsxServerAgentJob = 38,

        /// <summary>
        /// See Core.Model.Jobs2.AgentMigrationJob class.
        /// </summary>
        AgentMigrationJob = 39,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.EsxVirtualMachinesConsolidationJob class.
        /// </summary>
        EsxVirtualMachinesConsolidationJob = 40,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.ChildConsolidationJob class.
        /// </summary>
        ChildConsolidationJob = 41,

        /// <summary>
        /// See Core.Model.Jobs2.CreateBmrUsbKeyJob class.
        /// </summary>
        CreateBmrUsbKeyJob = 42,

        /// <summary>
        /// See Core.Model.Jobs2.FixEsxVirtualMachineAllocatedBlocksJob class.
        /// </summary>
        FixEsxVirtualMachineAllocatedBlocksJob = 43,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.DeleteObsoleteRecoveryPointsJob class.
        /// </summary>
        DeleteObsoleteRecoveryPointsJob = 44,

        /// <summary>
        /// See Core.Model.Jobs2.CheckRepositoryIntegrityJob class.
        /// </summary>
        CheckRepositoryIntegrityJob = 45,

        /// <summary>
        /// See Core.Model.Jobs2.PersistCoreStateJob class.
        /// </summary>
        PersistCoreStateJob = 46,

        #region Actual description in Core runtime code
        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AddCustomDriversJob = -1,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AddUltraVncJob = -2,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentAttachabilityJob = -3,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentPushInstallJob = -4,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentRollupJob = -5,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentVolumesOrphanedCheckJob = -6,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentVolumesCheckDiskJob = -7,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentVolumesMountCheckJob = -8,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        AgentVolumesReadCheckJob = -9,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.CheckRepositoryJob class.
        /// </summary>
        CheckRepositoryJob = -10,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        CreateNetworkSettingsRegistryFileJob = -11,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        CreateIsoJob = -12,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        CopyFilesJob = -13,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        DatabaseAttachabilityJob = -14,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        DatabaseChecksumCheckJob = -15,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        DatabaseMountabilityCheckJob = -16,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        DeleteBootCdTemporaryFilesJob = -17,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        DownloadInstallerJob = -18,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.DumpRepositoryStructureJob class.
        /// </summary>
        DumpRepositoryStructureJob = -19,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        ExportRegistryKeysJob = -20,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        ExpandWimImageJob = -21,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        LaunchInstallerJob = -22,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.LocalMountVolumeImageJob class.
        /// </summary>
        LocalMountVolumeImageJob = -23,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        LoadRecoveryPointsJob = -24,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        MountRepositoryJob = -25,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.MoveRepositoryFileJob class.
        /// </summary>
        MoveRepositoryFileJob = -26,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        PackWimImageJob = -27,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        ReplicationDeleteVolumeImagesJob = -28,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        ReplicationUpdateMetadataJob = -29,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        ReplicationRollupJob = -30,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        ReplicationTransferJob = -31,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        RemoteReplicationDeleteVolumeImagesJob = -32,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        RemoteReplicationUpdateMetadataJob = -33,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        RemoteReplicationRollupJob = -34,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        RemoteReplicationTransferJob = -35,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        UploadAgentLogsJob = -36,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        VolumeRollbackJob = -37,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        VolumeTransferJob = -38,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        WaitForOthersJob = -39,

        /// <summary>
        /// See Core.Model.Jobs2.UploadExchangeDllsJob class.
        /// </summary>
        ReplicationUploadExchangeDllsJob = -40,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        RemoteReplicationUploadExchangeDllsJob = -41,

        /// <summary>
        /// See Core.Model.Jobs2.CheckBackupStructureJob class.
        /// </summary>
        CheckBackupStructureJob = -42,

        /// <summary>
        /// See Core.Model.Jobs2.FixIncompleteSnapshotsJob class.
        /// </summary>
        FixIncompleteSnapshotsJob = -43,

        /// <summary>
        /// See Core.Model.Jobs2.CheckBackupIndexOffsetsJob class.
        /// </summary>
        CheckBackupIndexOffsetsJob = -44,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.ReplicationFixIncompleteSnapshotsJob class.
        /// </summary>
        ReplicationFixIncompleteSnapshotsJob = -45,

        /// <summary>
        /// The job is currently not in use.
        /// See Core.Model.Jobs2.RemoteReplicationFixIncompleteSnapshotsJob class.
        /// </summary>
        RemoteReplicationFixIncompleteSnapshotsJob = -46,

        /// <summary>
        /// See Core.Model.Jobs2.FixIncompleteSnapshotsDetachedJob class.
        /// </summary>
        FixIncompleteSnapshotsDetachedJob = -47,

        /// <summary>
        /// The job is currently not in use.
        /// </summary>
        DiskRollbackJob = -48,

        /// <summary>
        /// See Core.Model.Jobs2.CheckBackupChecksumJob class.
        /// </summary>
        CheckBackupChecksumJob = -50,

        /// <summary>
        /// See Core.Model.Jobs2.DeleteDuplicateVolumeImagesJob class.
        /// </summary>
        DeleteDuplicateVolumeImagesJob = -57,

        /// <summary>
        /// See Core.Model.Jobs2.FixEpochNumbersJob class.
        /// </summary>
        FixEpochNumbersJob = -58,

        /// <summary>
        /// See Core.Model.Jobs2.RepositoryOptimizationJob class.
        /// </summary>
        RepositoryOptimizationJob = -59,

        /// <summary>
        /// See Core.Model.Jobs2.FixDedupeCacheJob class.
        /// </summary>
        FixDedupeCacheJob = -60,

        /// <summary>
        /// The repository volumes read check job.
        /// </summary>
        RepositoryVolumesReadCheckJob = -61,

        /// <summary>
        /// The backup data size check job.
        /// </summary>
        CheckBackupDataSizeJob = -62,

        /// <summary>
        /// The deduplication cache recalculation job.
        /// </summary>
        RecalculateDeduplicationCacheJob = -63,

        /// <summary>
        /// The repository reanimation job.
        /// </summary>
        RepositoryReanimateJob = -64,

        /// <summary>
        /// The O3E service upgrade job.
        /// </summary>
        O3EServiceUpgradeJob = -65,

        /// <summary>
        /// The O3E cleaner job.
        /// </summary>
        O3ECleanerJob = -66,
        #endregion
        #endregion Constants
    }
}
