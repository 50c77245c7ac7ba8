namespace Replay.Core.Contracts.Events
{
    /// <summary>
    /// Event IDs.
    /// </summary>
    public enum WindowsEventLogId
    {
        /******************** DO NOT USE THIS AS A WINDOWS EVENT LOG ID; IT CAUSES DUPLICATED ENTRIES ********************/
        Unknown = 0,
        /*****************************************************************************************************************/

        // Core
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceStartingEvent              = 1,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceStartedEvent               = 2,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceStoppingEvent              = 3,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceStoppedEvent               = 4,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceErrorEvent                 = 100,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddAgentToRemoteSlaveCoreEvent               = 101,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddExistentRepositoriesEvent          = 102,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddingAgentToRemoteSlaveCoreDeniedEvent      = 103,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddingAgentToRemoteSlaveCoreFailedEvent      = 104,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddingAgentToRemoteSlaveCoreIgnoredEvent     = 105,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddingAgentToReplicationDeniedEvent   = 106,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddRemoteMountEvent                   = 107,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentAddedToProtectionEvent           = 108,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentAttachabilityCanceledEvent       = 109,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentAttachabilityFailedEvent         = 110,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentAttachabilityFinishedEvent       = 111,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentAttachabilitySkippedEvent        = 112,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentAttachabilityStartedEvent        = 113,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentDisplayNameChangedEvent          = 114,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentDoesNotSupportPowerShellExecutionEvent = 115,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentExportConfigurationChangedEvent  = 116,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentExportConfigurationDeletedEvent  = 117,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentExportConfigurationLimitedEvent  = 118,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentExportConfigurationSetEvent      = 119,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentHostNameChangedEvent             = 120,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLicenseActivatedEvent            = 121,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLicenseDeactivatedEvent          = 122,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLicenseStateChangedEvent         = 123,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationCanceledEvent       = 124,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationCompletedEvent      = 125,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationConfigurationLimitedEvent  = 126,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationFailedEvent         = 127,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationForcedEvent         = 128,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationSkippedAbnormalEvent  = 129,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationSkippedEvent        = 130,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentLogTruncationSkippedInfoEvent    = 131,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentNotificationGroupsSettingsChangedEvent  = 132,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentOfflineDuringDeletionEvent       = 133,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentPortChangedEvent                 = 134,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentProtectionCannotPauseEvent       = 135,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentProtectionConfigurationChangedEvent  = 136,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentProtectionConfigurationSetEvent  = 137,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentProtectionPausedForPeriodEvent   = 138,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentProtectionPausedUntilResumedEvent = 139,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentProtectionResumedEvent           = 140,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentRecoveryPointsPresentInMultipleRepositoriesEvent = 141,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentRemovedFromProtectionEvent       = 142,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentRemovingFromProtectionStartedEvent = 143,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentRepairedEvent                    = 144,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationFailbackSlaveCoreEvent       = 145,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationFailedFailoverSlaveCoreEvent = 146,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationFailoverSlaveCoreEvent       = 147,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationPausedByRemoteCoreEvent      = 148,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationPendingFailoverSlaveCoreEvent = 149,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationRequestIgnoredByThisCoreEvent = 150,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationRequestReceivedFromRemoteMasterCoreEvent = 151,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationResumedByRemoteCoreEvent     = 152,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentReplicationStartedFailoverSlaveCoreEvent = 153,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentRepositoryChangedEvent           = 154,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentRepositoryUnreachableEvent       = 155,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentsGroupsChangedEvent              = 156,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentStatusChangedEvent               = 157,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentTransferConfigurationSetEvent    = 158,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentUnauthorizedDuringDeletionEvent  = 159,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AgentVersionMuchOlderEvent            = 160,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ApplianceStatusChangedEvent           = 161,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AttachBackFailedEvent                 = 162,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AttachBackSucceededEvent              = 163,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AttachFailedEvent                     = 164,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AttachSucceededEvent                  = 165,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportAddedEvent                  = 166,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportChangedEvent                = 167,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportDeletedEvent                = 168,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportGenerationFailedEvent       = 169,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportPausedEvent                 = 170,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportResumedEvent                = 171,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportToEmailFailedEvent          = 172,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportToEmailSucceededEvent       = 173,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportToFileFailedEvent           = 174,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AutoReportToFileSucceededEvent        = 175,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobCanceledEvent            = 176,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobCancellationFailedEvent  = 177,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobCancellationNotSupportedEvent  = 178,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobCompletedEvent           = 179,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobDelayedEvent             = 180,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobFailedEvent              = 181,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobFailedToStartEvent       = 182,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobQueuedEvent              = 183,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobSettingsUpdatedEvent     = 184,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackgroundJobStartedEvent             = 185,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackupRepositoryCreatedEvent          = 186,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackupRepositoryDeletedEvent          = 187,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackupRepositoryMountEvent            = 188,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BackupRepositoryUnmountEvent          = 189,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BareMetalRecoveryErrorEvent           = 190,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BareMetalRecoveryInfoEvent            = 191,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BareMetalRecoveryWarningEvent         = 192,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BootCdCancelledEvent                  = 193,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BootCdCreatedEvent                    = 194,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BootCdCreationStartedEvent            = 195,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BootCdDeletedEvent                    = 196,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BootCdFailedEvent                     = 197,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        BulkProtectErrorEvent                 = 198,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CannotFixOrphansEvent                 = 199,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CapacityLimitExceededErrorEvent       = 200,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CapacityLimitExceededWarningEvent     = 201,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CapacityLimitExceedingWarningEvent    = 202,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CheckBackupCanceledEvent              = 203,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CheckBackupFailedEvent                = 204,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CheckBackupFinishedEvent              = 205,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CheckBackupStartedEvent               = 206,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckCanceledForAgentEvent    = 207,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckCanceledForDatabaseEvent = 208,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckFailedForAgentEvent      = 209,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckFailedForDatabaseDueToCorruptionEvent  = 210,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckFailedForDatabaseEvent   = 211,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckFinishedForAgentEvent    = 212,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckFinishedForDatabaseEvent = 213,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckRequestUpdatedForAgentEvent  = 214,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckSkippedForAgentEvent     = 215,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckStartedForAgentEvent     = 216,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ChecksumCheckStartedForDatabaseEvent  = 217,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CleanerJobIsAlreadyRunningEvent       = 218,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CloudAccountConfigurationChangedEvent = 219,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CloudConfigurationChangedEvent        = 220,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ClusterTransferUnreachableVolumesEvent = 221,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CollectServerLogsCanceledEvent        = 222,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CollectServerLogsFailedEvent          = 223,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CollectServerLogsFinishedEvent        = 224,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CollectServerLogsStartedEvent         = 225,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreBackupCanceledEvent               = 226,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreBackupFailedEvent                 = 227,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreBackupFinishedEvent               = 228,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreBackupStartedEvent                = 229,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationBackupFailedEvent    = 230,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationBackupSkippedEvent   = 231,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationBackupSucceededEvent = 232,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationRestoreFailedEvent   = 233,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationRestoreProgressEvent = 234,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationRestoreStartedEvent  = 235,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationRestoreWithoutRestartSucceedEvent = 236,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreConfigurationRestoreWithRestartSucceedEvent = 237,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreRestoreCanceledEvent              = 238,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreRestoreFailedEvent                = 239,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreRestoreFinishedEvent              = 240,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreRestoreRecoveryPointExistsEvent   = 241,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreRestoreSkippedEvent               = 242,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreRestoreStartedEvent               = 243,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceConfigurationRestoreFailedEvent = 244,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceLocalizationChangedEvent   = 245,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceStoppingNormallyEvent      = 246,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceStoppingWithErrorEvent     = 247,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreServiceTerminatedUnexpectedlyEvent  = 248,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CoreSettingsSetEvent                  = 249,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CreateBmrUsbKeyJobCanceledEvent       = 250,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CreateBmrUsbKeyJobFailedEvent         = 251,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CreateBmrUsbKeyJobFinishedEvent       = 252,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        CreateBmrUsbKeyJobStartedEvent        = 253,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DatabaseAttachabilityCanceledEvent    = 254,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DatabaseAttachabilityFailedEvent      = 255,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DatabaseAttachabilityFinishedEvent    = 256,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DatabaseAttachabilitySkippedEvent     = 257,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DatabaseAttachabilityStartedEvent     = 258,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DatabaseRetentionOldDataWasDeletedEvent  = 259,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteAgentFromRemoteMasterCoreEvent  = 260,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteAgentFromRemoteSlaveCoreEvent   = 261,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteBootCdTemporaryFilesCanceledEvent  = 262,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteBootCdTemporaryFilesCompletedEvent  = 263,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteBootCdTemporaryFilesFailedEvent  = 264,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteBootCdTemporaryFilesStartedEvent  = 265,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteRemoteMasterCoreEvent           = 266,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeleteRemoteSlaveCoreEvent            = 267,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeployCloudVirtualMachineCanceledEvent = 268,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeployCloudVirtualMachineEnqueueFailedEvent  = 269,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeployCloudVirtualMachineFailedEvent  = 270,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeployCloudVirtualMachineQueuedEvent  = 271,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeployCloudVirtualMachineStartedEvent = 272,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DeployCloudVirtualMachineSucceededEvent = 273,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DetachFailedEvent                     = 274,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DetachSucceededEvent                  = 275,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DirectToTargetOptionIsUnavailableEvent = 276,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DismountAllRecoveryPointsForAgentEvent  = 277,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DismountAllRecoveryPointsOnCoreEvent  = 278,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DismountFailedEvent                   = 279,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        DismountSucceededEvent                = 280,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EmailNotificationFailedDueToSystemIssuesEvent = 281,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EmailNotificationForSomeRecipientsFailedEvent = 282,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EncryptionKeyCreatedEvent             = 283,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EncryptionKeyLockedEvent              = 284,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EncryptionKeyPassphraseSetEvent       = 285,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EncryptionKeyStatusChangedEvent       = 286,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EncryptionKeyUnlockedEvent            = 287,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxAutoProtectedObjectsAddedEvent     = 288,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxAutoProtectedObjectsMergedEvent    = 289,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxAutoProtectedObjectsRemovedEvent   = 290,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxDatastoreFullWarningEvent          = 291,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxServerAgentAddedEvent              = 292,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxServerAgentOfflineDuringDeletionEvent = 293,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxServerAgentRemovedFromProtectionEvent = 294,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxServerAgentRemovingFromProtectionStartedEvent = 295,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxVirtualMachineAgentAddedEvent      = 296,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        EsxVirtualMachineAgentMergedEvent     = 297,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExchangeDatabaseOpenedEvent           = 298,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExchangeServerStartFailedEvent        = 299,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExchangeServerStartSucceededEvent     = 300,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExchangeServerStopFailedEvent         = 301,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExchangeServerStopSucceededEvent      = 302,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportCanceledEvent                   = 303,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportCancellingFailedEvent           = 304,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportCannotStartEvent                = 305,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportEnqueueFailedEvent              = 306,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportFailedEvent                     = 307,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportFinishedEvent                   = 308,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportQueuedEvent                     = 309,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportStartedEvent                    = 310,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ExportWarningEvent                    = 311,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FailedToContactLicensePortalEvent     = 312,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileRestoreCanceledEvent              = 313,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileRestoreFailedEvent                = 314,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileRestoreStartedEvent               = 315,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileRestoreSucceededEvent             = 316,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchCanceledEvent               = 317,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchChildJobFailedEvent         = 318,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchFailedEvent                 = 319,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchNotSupportedFileSystemEvent = 320,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchResultLimitReachedEvent     = 321,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchResultReceivedEvent         = 322,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchStartedEvent                = 323,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        FileSearchSucceededEvent              = 324,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ForceAgentReplicationToRemoteSlaveCoreFailedEvent  = 325,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        GenericTransferFailedEvent            = 326,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVAgentHasCloneDiskEvent          = 327,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVAgentRegistryCleanSkippedEvent  = 328,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVAgentUnreachableEvent           = 329,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVClusterNodeNotProtectedEvent    = 330,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVMachineCorruptedEvent           = 331,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVMachineVssFailedEvent           = 332,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        HyperVServerMissingVssWriterEvent     = 333,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ImportToSafeDataStoringIgnoredEvent   = 334,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationCanceledEvent      = 335,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationFailedEvent        = 336,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationFinishedEvent      = 337,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationPausedEvent        = 338,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationRequestDeniedEvent = 339,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationRequestGrantedEvent  = 340,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationResumedEvent       = 341,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncomingReplicationStartedEvent       = 342,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        IncompatibleProductsDetectedEvent     = 343,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        InitializeDedupeCacheFailedEvent      = 344,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        LicenseConstraintsChangedEvent        = 345,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        LicenseKeyChangedEvent                = 346,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        LicensePortalContactedEvent           = 347,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        LocalDismountEvent                    = 348,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MachineMigrationCouldNotStartEvent    = 349,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MachineMigrationEncounteredCorruptedDataEvent  = 350,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MachineMigrationFacedProblemsEvent    = 351,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MachineMigrationNeedsUserInterventionEvent = 352,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MachineMigrationSettingsIgnoredEvent  = 353,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MachineMigrationStartedEvent          = 354,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MailStoreAlreadyDismountedEvent       = 355,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MetadataChangedEvent                  = 359,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountBackFailedEvent                  = 360,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountBackSucceededEvent               = 361,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckCanceledForAgentEvent       = 362,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckFailedForAgentEvent         = 363,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckFailedForMailStoreDueToCorruptionEvent  = 364,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckFailedForMailStoreEvent     = 365,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckFinishedForAgentEvent       = 366,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckPassedForAgentEvent         = 367,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckPassedForMailStoreEvent     = 368,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountCheckStartedForAgentEvent        = 369,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountFailedEvent                      = 370,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountRecoveryPointEvent               = 371,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        MountSucceededEvent                   = 372,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityCanceledEvent     = 373,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityConfigurationLimitedEvent  = 374,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityFailedEvent       = 375,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityFinishedEvent     = 376,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityFinishedWithErrorsEvent  = 377,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityJobCannotStartEvent  = 378,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilitySkippedEvent      = 379,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyAttachabilityStartedEvent      = 380,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyChecksumCheckSkippedEvent      = 381,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyJobConfigurationSetupFailedEvent  = 382,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyJobsSettingsUpdatedEvent       = 383,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyMountabilityConfigurationLimitedEvent  = 384,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyRecoveryPointCheckSkippedEvent = 385,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NightlyRollupSkippedEvent             = 386,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        NotificationConfigurationUpdatedEvent = 387,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        OpenExistentRepositoryFailedEvent     = 388,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        OutgoingReplicationCanceledEvent      = 389,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        OutgoingReplicationFailedEvent        = 390,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        OutgoingReplicationFinishedEvent      = 391,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        OutgoingReplicationStartedEvent       = 392,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PersistDedupeCacheCompletedEvent      = 393,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PersistDedupeCacheFailedEvent         = 394,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PersistDedupeCacheStartedEvent        = 395,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ProductNameChangedEvent               = 396,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ProtectAgentConvertedToClusterNodeEvent  = 397,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ProtectClusterCompletedEvent          = 398,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ProtectClusterFailedEvent             = 399,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ProtectClusterNodeConvertedToAgentEvent  = 400,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ProtectClusterNodeFailedEvent         = 401,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallCancelledEvent             = 402,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallClusterIpEvent             = 403,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallDuplicateEvent             = 404,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallFailedEvent                = 405,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallStartedEvent               = 406,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallSucceededEvent             = 407,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        PushInstallWarningMessageReceivedEvent  = 408,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        R3RepositoryDeletedEvent              = 409,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        R3RepositoryLowDiskFreeSpaceEvent     = 410,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        R3RepositoryOpenedEvent               = 411,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        R3RepositorySettingsChangedEvent      = 412,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        R3ServiceCleanerSkippedEvent          = 413,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        R3ServiceIncreaseCleanerTimeoutsEvent = 414,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointAttachabilityCanceledEvent  = 415,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointAttachabilityFailedEvent  = 416,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointAttachabilityFinishedEvent  = 417,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointAttachabilitySkippedEvent  = 418,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointAttachabilityStartedEvent  = 419,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointCheckFailedEvent         = 420,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointCheckSkippedEvent        = 421,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointChildCheckSkippedEvent   = 422,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RecoveryPointsRollupSkippedEvent      = 423,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RefreshMetadataForcedEvent            = 424,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RemoteDisconnectAllEvent              = 425,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RemoteDisconnectAllForAgentEvent      = 426,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RemoteDisconnectAllForRepositoryEvent = 427,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RemoteDisconnectEvent                 = 428,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationDeletedByRemoteSlaveCoreEvent  = 429,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationDeletedFromRemoteSlaveCoreEvent = 430,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationDisabledOnAgentEvent       = 431,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationDisabledOnCoreEvent        = 432,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationEnabledOnAgentEvent        = 433,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationEnabledOnCoreEvent         = 434,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationLimitedOnCoreEvent         = 435,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationMaxTransferDataSizeCheckFailedOnAgentEvent  = 436,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationPausedByRemoteSlaveCoreEvent  = 437,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationPausedOnAgentEvent         = 438,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationPausedOnCoreEvent          = 439,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationRequestDeniedByRemoteSlaveCoreEvent  = 440,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationRequestGrantedByRemoteSlaveCoreEvent  = 441,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationRequestIgnoredByRemoteSlaveCoreEvent  = 442,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationRequestIgnoredByThisCoreEvent  = 443,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationRequestReceivedFromRemoteMasterCoreEvent  = 444,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationRequestSentToRemoteSlaveCoreEvent  = 445,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationResumedByRemoteSlaveCoreEvent  = 446,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationResumedOnAgentEvent        = 447,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationResumedOnCoreEvent         = 448,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationSlaveIsReachableChangedEvent = 449,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReportGenerationFailedEvent           = 450,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReportGenerationSucceededEvent        = 451,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryCacheParametersSetEvent     = 452,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryChecksumErrorEvent          = 453,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryConfigurationAddedStorageLocationEvent  = 454,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryConfigurationSettingsChangedEvent  = 455,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryCreatedEvent                = 456,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryCreatingStartedEvent        = 457,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryDeleteEvent                 = 458,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryFileSpecificationChangedEvent  = 459,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryFrozenStatusChangedEvent    = 460,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryFullWarningEvent            = 461,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryIntegrityErrorEvent         = 462,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryOptimizationCanceledEvent   = 463,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryOptimizationFailedEvent     = 464,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryOptimizationStartedEvent    = 465,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryOptimizationSucceededEvent  = 466,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryServiceConfigurationChangedEvent  = 467,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryStatusChangedEvent          = 468,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryUnavailableEvent            = 469,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RetentionPolicyChangedEvent           = 470,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackCancelledEvent                = 471,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackFailedEvent                   = 472,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackFinishedEvent                 = 473,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackStartedEvent                  = 474,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackToRecoveryInstanceCancelledEvent  = 475,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackToRecoveryInstanceFailedEvent  = 476,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackToRecoveryInstanceFinishedEvent  = 477,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollbackToRecoveryInstanceStartedEvent  = 478,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollupJobFailedEvent                  = 479,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollupJobStartedEvent                 = 480,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollupSkippedOldReplicationModeEvent  = 481,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesAddedEvent           = 482,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesChangedEvent         = 483,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesDeletedEvent         = 484,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesForcedEvent          = 485,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesPausedEvent          = 486,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesResumedEvent         = 487,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledArchivesStartedEvent         = 488,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledBackupStartFailedEvent       = 489,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledBackupStartSkippedEvent      = 490,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledPersistCoreStateStartFailedEvent  = 491,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledReplicationChangedEvent      = 492,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ScheduledTransferSkipByPauseEvent     = 493,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SeedDriveAbandonedEvent               = 494,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SeedDriveAgentIsNotReplicatedEvent    = 495,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SeedDriveAgentsWithoutRecoveryPointsEvent  = 496,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SetAgentExchangeServerSettingsEvent   = 497,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SnapshotsConsolidationSkippedEvent    = 498,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SoftwareCompatibilityErrorEvent       = 499,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SoftwareCompatibilityInfoEvent        = 500,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SoftwareCompatibilityWarningEvent     = 501,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SqlServerStartBackFailedEvent         = 502,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SqlServerStartBackSucceededEvent      = 503,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SqlServerStartFailedEvent             = 504,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SqlServerStartSucceededEvent          = 505,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SqlServerStopFailedEvent              = 506,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SqlServerStopSucceededEvent           = 507,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        StorageHardwareErrorEvent             = 508,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        StorageHardwareInfoEvent              = 509,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        StorageHardwareWarningEvent           = 510,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        StorageProvisioningErrorEvent         = 511,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        StorageProvisioningInfoEvent          = 512,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        StorageProvisioningWarningEvent       = 513,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SystemHardwareErrorEvent              = 514,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SystemHardwareInfoEvent               = 515,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        SystemHardwareWarningEvent            = 516,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TakeOfflineBackFailedEvent            = 517,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TakeOfflineBackSucceededEvent         = 518,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TakeOfflineFailedEvent                = 519,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TakeOfflineSucceededEvent             = 520,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TakingVssSnapshotEvent                = 521,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TapeBackupCanceledEvent               = 522,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TapeBackupCompletedEvent              = 523,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TapeBackupFailedEvent                 = 524,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TapeBackupStartedEvent                = 525,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TapeBackupWaitingForMediaEvent        = 526,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TapeDeviceStateChangedEvent           = 527,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedDueToMaxRepositoryCapacityReachedEvent  = 528,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaCapacityLimitExceededEvent  = 529,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaGraceExpiredEvent   = 530,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaKeyExpiredEvent     = 531,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaKeyInvalidEvent     = 532,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaLicenseBlockedByGarneNorEvent  = 533,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaLicenseBlockedEvent  = 534,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaLicenseExpiredEvent  = 535,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaLicenseInactiveEvent  = 536,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferBlockedViaTrialExpiredEvent   = 537,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferCanceledEvent                 = 538,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferFailedEvent                   = 539,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferFinishedEvent                 = 540,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferForNotFullVolumeGroupsEvent   = 541,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferPartiallyFailedEvent          = 542,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferPutInQueueEvent               = 543,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferSkippedAgentOfflineEvent      = 544,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferSkippedAgentUnauthorizedEvent  = 545,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferSkippedLicenseLimitReachedEvent  = 546,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferSkippedProtectionGroupMissedEvent  = 547,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferSkippedRepositoryUnreachableEvent  = 548,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferStartedEvent                  = 549,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferUnreachableVolumesEvent       = 550,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferWasDeactivatedEvent           = 551,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferWasIgnoredRelevantTransferIsExistEvent  = 552,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        TransferWasPromotedEvent              = 553,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UnspecifiedRemountErrorEvent          = 554,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UpdateCanceledEvent                   = 555,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UpdateFailedEvent                     = 556,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UpdateFinishedEvent                   = 557,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UpdateFoundEvent                      = 558,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UpdateRestartingCoreServiceEvent      = 559,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        UpdateStartedEvent                    = 560,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VmwareProxyServiceRestartedEvent      = 561,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VmwareProxyServiceStartedEvent        = 562,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VmwareProxyServiceStoppedEvent        = 563,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VolumeImagesLockedEvent               = 564,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VolumeImagesUnlockedEvent             = 565,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VolumeTransferCanceledEvent           = 566,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VolumeTransferFailedEvent             = 567,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VolumeTransferFinishedEvent           = 568,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VolumeTransferStartedEvent            = 569,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VssSnapshotHasExcludedWritersEvent    = 570,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VssSnapshotOtherErrorEvent            = 571,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VssSnapshotSucceededEvent             = 572,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        VssSnapshotWriterFailedEvent          = 573,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        WindowsBackupPolicyConfiguredEvent    = 574,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        WindowsBackupPolicyDeletedEvent       = 575,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryFileDeleteErrorEvent        = 10001,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RepositoryVersionDeleteErrorEvent     = 10002,

        /*
         * 5.4 Changes
         */
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AddAgentToRemoteMasterCoreEvent               = 600,

        /*
         * 5.4 PM Changes
         */
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ForceAgentReplicationFromRemoteSourceCoreFailedEvent = 601,
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        ReplicationDeniedDueToOldVersionSourceCoreEvent = 602,

        // 5.7
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        OverlappedRecordsHaveBeenFoundEvent = 603,

        // 9.10
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        AdHocDeleteSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent = 604,

        // 9.10
        /// <summary>
        /// Indicates the message identifier .
        /// </summary>
        RollupSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent = 605,

        /// <summary>
        /// The value is the identifier written to the operating system's event log, so it must stay
        /// fixed once in use. Renumbering would file new entries under a number that older entries
        /// used for something else. It continues the run that ends at 605 with the next free
        /// number. The pair at 606 and 607 mirrors the pair at 604 and 605, with "not replicated
        /// recovery points" as the cause instead of an outstanding seed drive.
        /// </summary>
        AdHocDeleteSkippedDueToNotReplicatedRecoveryPointsEvent = 606,

        /// <summary>
        /// This is the rollup counterpart of the ad hoc delete entry at 606, just as 605 pairs with
        /// 604. Keep the two pairs adjacent and in this order, so a reader of the log can match
        /// each skip to its cause by number.
        /// </summary>
        RollupSkippedDueToNotReplicatedRecoveryPointsEvent = 607,

        /*
         * Oracle Events
         */
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleDatabaseStopSucceededEvent = 608,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleDatabaseStopFailedEvent = 609,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleDatabaseStartSucceededEvent = 610,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleDatabaseStartFailedEvent = 611,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleServiceStopSucceededEvent = 612,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleServiceStopFailedEvent = 613,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleServiceStartSucceededEvent = 614,
        /// <summary>
        /// Oracle Event
        /// </summary>
        OracleServiceStartFailedEvent = 615,
        /// <summary>
        /// Oracle Integrity Check Event
        /// </summary>
        NightlyOracleIntegrityCheckSkippedEvent = 616,
        /// <summary>
        /// Oracle Integrity Check Event
        /// </summary>
        OracleIntegrityCheckStartedEvent = 617,
        /// <summary>
        /// OracleIntegrityCheckFinishedEvent
        /// </summary>
        OracleIntegrityCheckFinishedEvent = 618,
        /// <summary>
        /// Oracle Integrity Check Event
        /// </summary>
        OracleIntegrityCheckFailedEvent = 619,
        /// <summary>
        /// Oracle Integrity Check Event
        /// </summary>
        OracleIntegrityCheckCanceledEvent = 620,
        /// <summary>
        /// Oracle Integrity Check Event
        /// </summary>
        OracleIntegrityCheckRequestUpdatedForAgentEvent = 621,
        /// <summary>
        /// Oracle Integrity Check Event
        /// </summary>
        OracleIntegrityCheckSkippedForAgentEvent = 622,
        /// <summary>
        /// Oracle Log Truncation Event
        /// </summary>
        OracleLogTruncationRequestUpdatedForAgentEvent = 623,
        /// <summary>
        /// Oracle Log Truncation Event
        /// </summary>
        OracleLogTruncationSkippedForAgentEvent = 624,
        /// <summary>
        /// Oracle Log Truncation Event
        /// </summary>
        OracleLogTruncationStartedEvent = 625,
        /// <summary>
        /// Oracle Log Truncation Event
        /// </summary>
        OracleLogTruncationFinishedEvent = 626,
        /// <summary>
        /// Oracle Log Truncation Event
        /// </summary>
        OracleLogTruncationCanceledEvent = 627,
        /// <summary>
        /// Oracle Log Truncation Event
        /// </summary>
        OracleLogTruncationFailedEvent = 628,
        /// <summary>
        /// Oracle Settings Event
        /// </summary>
        SetAgentOracleLogTruncationSettingsEvent = 629,
        /// <summary>
        /// Oracle Settings Event
        /// </summary>
        SetAgentOracleIntegrityCheckSettingsEvent = 630,
        /// <summary>
        /// Oracle Enable Archive Log Event
        /// </summary>
        OracleEnableArchiveLogStartedEvent = 631,
        /// <summary>
        /// Oracle Enable Archive Log Event
        /// </summary>
        OracleEnableArchiveLogFinishedEvent = 632,
        /// <summary>
        /// Oracle Enable Archive Log Event
        /// </summary>
        OracleEnableArchiveLogFailedEvent = 633,
        /// <summary>
        /// Oracle Remount Job Event
        /// </summary>
        OracleRemountJobStartedEvent = 634,
        /// <summary>
        /// Oracle Remount Job Event
        /// </summary>
        OracleRemountJobFinishedEvent = 635,
        /// <summary>
        /// Oracle Remount Job Event
        /// </summary>
        OracleRemountJobFailedEvent = 636,
        /// <summary>
        /// Oracle Remount Job Event
        /// </summary>
        RefreshOracleMetadataForcedEvent = 637,

        /*
         * Application Support
         */
        /// <summary>
        /// Indicates that it is not possible to enable application support for a non Windows agent.
        /// </summary>
        CannotEnableAppSupportForNonWindowsEvent = 638,

        /// <summary>
        /// Indicates that target of the virtual standby is changed state.
        /// </summary>
        VirtualStandbyTargetStatusChangeRequestedEvent = 639,
        /// <summary>
        /// Indicates that the network card was created during initialization of test network.
        /// </summary>
        VirtualStandbyTargetNetworkAdapterCreatedEvent = 640,
        /// <summary>
        /// Indicates that the execution of the FTBU Delayed Action has failed.
        /// </summary>
        FtbuDelayedActionFailedEvent = 641,

        /// <summary>
        /// Indicates that SMB server agent could not be added to protection.
        /// </summary>
        SmbServerAgentProtectionFailedEvent = 642,
        /// <summary>
        /// Indicates that SMB server agent could not be removed from protection.
        /// </summary>
        SmbServerAgentRemovingFromProtectionFailedEvent = 643,

        /// <summary>
        /// The number continues the sequence after 643. Like every member here, it must not reuse a
        /// value already taken, including 10001 and 10002 further up. The C# compiler accepts
        /// duplicate enum values silently, so two events could end up sharing one log identifier
        /// without any build error.
        /// </summary>
        TransferSkippedUnsupportedAgentEvent = 644,

        /// <summary>
        /// Indicates that some encryption settings appear invalid for a transfer of agent backup to core.
        /// </summary>
        TransferEncryptionNotSupportedEvent = 645,

        /*
         * 9.15
         */
        /// <summary>
        /// Indicates that a log download has started
        /// </summary>
        DownloadAgentLogsNightlyJobStartedEvent = 646,
        /// <summary>
        /// Indicates that a log download has finished
        /// </summary>
        DownloadAgentLogsNightlyJobFinishedEvent = 647,

        /// <summary>
        /// This sits next to ExchangeDatabaseOpenedEvent (298) by meaning but takes the next free
        /// number, 648. Identifiers follow the order in which members were added, not alphabetical
        /// or functional grouping. A new member must take the lowest unused number above the
        /// current highest, not a value inside an existing group.
        /// </summary>
        ExchangeDatabaseStartedOpeningEvent =648,

        /// <summary>
        /// Indicates that Privacy Policy G2H agreement is changed
        /// </summary>
        PrivacyPolicyChangedEvent = 649,

        /// <summary>
        /// Indicates that background jobs processing is globally suspended
        /// </summary>
        BackgroundJobsProcessingSuspendedEvent = 650,
        /// <summary>
        /// Indicates that background jobs processing is globally resumed
        /// </summary>
        BackgroundJobsProcessingResumedEvent = 651,

        /// <summary>
        /// Indicates that protection has been skipped because of shared disk
        /// </summary>
        HyperVSkipRemoteVolumeProtectionEvent = 652,

        /// <summary>
        /// Indicates that the core service changes state
        /// </summary>
        CoreServiceStateChangedEvent = 653,

        /// <summary>
        /// These four download-package members take 654 to 657 as one contiguous block: started,
        /// failed, finished, canceled. Values are never inferred from position. Each member carries
        /// an explicit number, so moving lines around does not change any identifier. Inserting a
        /// member without a number, however, would give it the previous value plus one and collide
        /// with the next member.
        /// </summary>
        DownloadPackageStartedEvent = 654,
        /// <summary>
        /// This value must stay distinct from the other three download-package members. The log
        /// identifier alone tells a started download from a failed one.
        /// </summary>
        DownloadPackageFailedEvent = 655,
        /// <summary>
        /// This value is fixed at 656 for the same reason as its neighbours. Every member of the
        /// block carries an explicit value.
        /// </summary>
        DownloadPackageFinishedEvent = 656,
        /// <summary>
        /// Canceled closes the download-package block at 657. The next free number after this block
        /// went to the R3 members at 658.
        /// </summary>
        DownloadPackageCanceledEvent = 657,

        // These events are duplicated for compatibility in R3 purposes.
        R3RepositoryDisconnectedEvent = 658,
        /// <summary>
        /// Per the comment above, this member duplicates an R3 event for compatibility and still
        /// needs its own number. Reusing the value of an earlier R3 member would merge two events
        /// under one log identifier. It continues from 658.
        /// </summary>
        R3RepositoryCorruptedRecoveryPointsEvent = 659,
        /// <summary>
        /// Same rule as the R3 members around it: a separate explicit number, 660, within the
        /// compatibility block.
        /// </summary>
        R3ServiceMaintenanceEvent = 660,
        /// <summary>
        /// This is the last member of the R3 compatibility block, at 661. Members after it resume
        /// the general sequence at 662.
        /// </summary>
        R3RepositoryPerformanceCheckDoneEvent = 661,

        /// <summary>
        /// The value is 662, the next free number after the R3 block. It is unrelated to the agent
        /// members in the 108 to 160 range, even though it shares their prefix.
        /// </summary>
        AgentCredentialsChangedEvent = 662,

        /// <summary>
        /// The three credentials-vault members take 663 to 665 together. Their order here matches
        /// their numbers, so the block can be read as one range in the log.
        /// </summary>
        AccountInCredentialsVaultCreatedEvent = 663,
        /// <summary>
        /// Deleted follows Created by one. Both keep explicit values, so reordering the lines would
        /// not renumber them.
        /// </summary>
        AccountInCredentialsVaultDeletedEvent = 664,
        /// <summary>
        /// Merged ends the credentials-vault range at 665. The next member,
        /// VolumeFilesNotSynchronizedEvent, takes 666.
        /// </summary>
        AccountsInCredentialsVaultMergedEvent = 665,

        /// <summary>
        /// Core and Agent have different volume images. The issue can be caused by MAC address change.
        /// </summary>
        VolumeFilesNotSynchronizedEvent = 666,

        /// <summary>
        /// This member takes 667 in the running sequence, apart from the Esx members in the 288 to
        /// 297 range. Identifiers here mark when a member was added, not what area it belongs to.
        /// </summary>
        EsxPbmConnectionFailedEvent = 667,

        /* hypervisors and storage locations */
        HypervisorAccountUpdatedEvent = 668,
        /// <summary>
        /// This member sits inside the block fenced by the "hypervisors and storage locations"
        /// comments, which runs 668 to 671. Its value follows HypervisorAccountUpdatedEvent by one.
        /// </summary>
        HypervisorStorageLocationUpdatedEvent = 669,
        /// <summary>
        /// Removed follows Updated within the fenced block and keeps its own explicit number, 670.
        /// </summary>
        HypervisorStorageLocationRemovedEvent = 670,
        /// <summary>
        /// The value 671 is the last number inside the fenced block. Members after the closing
        /// fence continue at 672.
        /// </summary>
        ActiveBlockMappingInvalidPathEvent = 671,
        /* hypervisors and storage locations */

        ReplicationSlaveBecameOfflineEvent = 672,
        /// <summary>
        /// Online pairs with Offline at 672 and takes the next number. It is distinct from
        /// ReplicationSlaveIsReachableChangedEvent (449), which is a separate identifier.
        /// </summary>
        ReplicationSlaveBecameOnlineEvent = 673,

        /// <summary>
        /// The value 674 belongs to the "transfer blocked" family by meaning, but not by number.
        /// The other blocked reasons sit at 528 to 537, so the log identifier ranges do not reflect
        /// the grouping by cause.
        /// </summary>
        TransferBlockedDueToVMOnlyLicenseRestrictionEvent = 674,

        /// <summary>
        /// Core failed to load (provision) one or more volume images for an agent - the agent is probably from
        /// a different machine (with the same name maybe)
        /// </summary>
        VolumeImagesLoadFailedEvent = 675,

        /// <summary>
        /// This member takes 676 in the running sequence. The identifier must stay unique across
        /// the whole enum, including the values in the 10000 range.
        /// </summary>
        CloudReplicationStartFailedEvent = 676,

        /// <summary>
        /// Indicates that a transfer has been skipped because there is no agent available having the metadata
        /// Source MAC/UUID
        /// </summary>
        TransferSkippedNoAgentHasNoMetadataEvent = 677,

        /// <summary>
        /// Indicates that there is a problem with the Machine protection
        /// </summary>
        MachineProtectionFailedEvent = 678,

        /// <summary>
        /// This member takes 679. It is distinct from CoreSettingsSetEvent (249), so each of the
        /// two keeps its own identifier in the log. Values 356 to 358 are skipped in this enum. New
        /// members continue from the highest number in use, here 683, rather than filling gaps, and
        /// must never use 0. The comment on Unknown says that value causes duplicated entries when
        /// written as a log identifier.
        /// </summary>
        CoreConfigurationSetEvent = 679,
        /// <summary>
        /// Indicates that WinPE is not fully supported on this core
        /// </summary>
        WinPeNotFullySupportedEvent = 680,

        /// <summary>
        /// Indicates that Qore portal contacted
        /// </summary>
        QorePortalContactedEvent = 681,
        /// <summary>
        /// Indicates that contact to Qore portal has been failed.
        /// </summary>
        QorePortalContactedFailedEvent = 682,

        /// <summary>
        /// The entity no longer exists in the Azure storage account
        /// </summary>
        AzureRepositoryOfflineWhileDeletingEvent = 683,
    }
}
