/*
 * Lists every background job kind as an int-backed enum with explicit values. Zero is Unsupported,
 * one block of members counts down from -1 to -66, and another counts up from 1 to 46. Because
 * each member carries a fixed number, a stored or converted value is identified by that integer
 * and not by declaration order, so existing numbers must keep their meaning. The SuppressMessage
 * attributes only silence code-analysis naming rules and have no effect at run time.
 */
namespace GarneNor.LicensePortal.PhoneHome.WebServices.DataContracts
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// DefaultValueAttribute only records Unsupported as the declared default for code that reads
    /// it through reflection; separately, default(BackgroundJobType) is 0, which is also
    /// Unsupported, so both routes give the same member.
    /// </summary>
    [DefaultValue(Unsupported)]
    public enum BackgroundJobType
    {
        /// <summary>
        /// Zero is what any uninitialised field or array slot of this type holds, so an unset value
        /// reads as Unsupported.
        /// </summary>
        Unsupported = 0,

        /// <summary>
        /// The negative block counts down from here; a new member needs a number no other member
        /// uses, because two names sharing a number become indistinguishable once converted to an
        /// integer and ToString returns only one of them.
        /// </summary>
        AddCustomDriversJob = -1,
        /// <summary>
        /// Suppressions like this affect only static analysis; the member's name and value are
        /// unchanged by them.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        AddUltraVncJob = -2,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        AgentAttachabilityJob = -3,
        AgentPushInstallJob = -4,
        AgentRollupJob = -5,
        AgentVolumesOrphanedCheckJob = -6,
        AgentVolumesCheckDiskJob = -7,
        AgentVolumesMountCheckJob = -8,
        AgentVolumesReadCheckJob = -9,
        CheckRepositoryJob = -10,
        CreateNetworkSettingsRegistryFileJob = -11,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        CreateIsoJob = -12,
        CopyFilesJob = -13,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        DatabaseAttachabilityJob = -14,
        DatabaseChecksumCheckJob = -15,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        DatabaseMountabilityCheckJob = -16,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "ok")]
        DeleteBootCdTemporaryFilesJob = -17,
        DownloadInstallerJob = -18,
        DumpRepositoryStructureJob = -19,
        ExportRegistryKeysJob = -20,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        ExpandWimImageJob = -21,
        LaunchInstallerJob = -22,
        LocalMountVolumeImageJob = -23,
        LoadRecoveryPointsJob = -24,
        MountRepositoryJob = -25,
        MoveRepositoryFileJob = -26,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        PackWimImageJob = -27,
        ReplicationDeleteVolumeImagesJob = -28,
        ReplicationUpdateMetadataJob = -29,
        ReplicationRollupJob = -30,
        ReplicationTransferJob = -31,
        RemoteReplicationDeleteVolumeImagesJob = -32,
        RemoteReplicationUpdateMetadataJob = -33,
        RemoteReplicationRollupJob = -34,
        RemoteReplicationTransferJob = -35,
        UploadAgentLogsJob = -36,
        VolumeRollbackJob = -37,
        VolumeTransferJob = -38,
        WaitForOthersJob = -39,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        ReplicationUploadExchangeDllsJob = -40,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        RemoteReplicationUploadExchangeDllsJob = -41,
        CheckBackupStructureJob = -42,
        FixIncompleteSnapshotsJob = -43,
        CheckBackupIndexOffsetsJob = -44,
        ReplicationFixIncompleteSnapshotsJob = -45,
        RemoteReplicationFixIncompleteSnapshotsJob = -46,
        FixIncompleteSnapshotsDetachedJob = -47,
        DiskRollbackJob = -48,
        /// <summary>
        /// The sequence skips -49 here and -51 to -56 below, so casting one of those integers gives
        /// a value with no name: Enum.IsDefined returns false for it and (BackgroundJobType)(-49)
        /// prints as "-49".
        /// </summary>
        CheckBackupChecksumJob = -50,
        DeleteDuplicateVolumeImagesJob = -57,
        FixEpochNumbersJob = -58,
        RepositoryOptimizationJob = -59,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        FixDedupeCacheJob = -60,
        RepositoryVolumesReadCheckJob = -61,
        CheckBackupDataSizeJob = -62,
        RecalculateDeduplicationCacheJob = -63,
        RepositoryReanimateJob = -64,
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "EService", Justification = "ok")]
        O3EServiceUpgradeJob = -65,
        O3ECleanerJob = -66,
        
        /// <summary>
        /// The positive block runs from 1 to 46 without gaps, so every integer in that range names
        /// a member.
        /// </summary>
        AutoUpdateJob = 1,
        BackupJob = 2,
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "ok")]
        BootCdBuilderJob = 3,
        CollectDiagnosticInfoJob = 4,
        ChecksumCheckJob = 5,
        CheckAgentRecoveryPointsJob = 6,
        DeleteAgentJob = 7,
        DeleteAllRecoveryPointsJob = 8,
        DeleteRecoveryPointsChainJob = 9,
        DeleteVolumeImagesJob = 10,
        DownloadFromCloudJob = 11,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        DownloadExchangeDllsJob = 12,
        ExportJob = 13,
        IndexFileDeleteJob = 14,
        LocalMountRecoveryPointJob = 15,
        MaintainRepositoryJob = 16,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        MountabilityCheckJob = 17,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        NightlyAttachabilityJob = 18,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        PersistDedupeCacheJob = 19,
        PushInstallJob = 20,
        ReplicationJob = 21,
        RemoteReplicationJob = 22,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        RecoveryPointAttachabilityJob = 23,
        RestoreJob = 24,
        RollbackJob = 25,
        RollupJob = 26,
        TransferJob = 27,
        UploadToCloudJob = 28,
        UploadCoreLogsJob = 29,
        /// <summary>
        /// Obsolete keeps 30 defined, so a stored or incoming 30 still converts to this name, while
        /// code that refers to the member by name gets a compiler warning.
        /// </summary>
        [System.Obsolete("The job was transformed to replication's child job.")]
        UploadExchangeDllsJob = 30,
        AdHocDeleteRecoveryPointsJob = 31,
        CollectServerLogsJob = 32,
        ExportVolumeImagesTreeJob = 33,
        CheckBackupJob = 34,
        DeleteOrphanVolumeImagesChainJob = 35,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        AddEsxVirtualMachineAgentsJob = 36,
        /// <summary>
        /// Two suppressions are stacked because one name can trip more than one naming rule; each
        /// attribute silences only the rule it names.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", Justification = "ok")]
        MrSearchJob = 37,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        MergeEsxServerAgentJob = 38,
        AgentMigrationJob = 39,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        EsxVirtualMachinesConsolidationJob = 40,
        ChildConsolidationJob = 41,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        CreateBmrUsbKeyJob = 42,
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", Justification = "ok")]
        FixEsxVirtualMachineAllocatedBlocksJob = 43,
        DeleteObsoleteRecoveryPointsJob = 44,
        CheckRepositoryIntegrityJob = 45,
        [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "ok")]
        PersistCoreStateJob = 46,
    }
}
