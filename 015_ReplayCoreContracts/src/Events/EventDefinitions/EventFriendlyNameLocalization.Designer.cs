namespace Replay.Core.Contracts.Events.EventDefinitions {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class EventFriendlyNameLocalization {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        internal EventFriendlyNameLocalization() {
        }
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Replay.Core.Contracts.Events.EventDefinitions.EventFriendlyNameLocalization", typeof(EventFriendlyNameLocalization).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        /// <summary>
        ///   Looks up a localized string similar to Account in credentials vault created.
        /// </summary>
        public static string AccountInCredentialsVaultCreatedEvent {
            get {
                return ResourceManager.GetString("AccountInCredentialsVaultCreatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Account &apos;{0}&apos; deleted from credentials vault..
        /// </summary>
        public static string AccountInCredentialsVaultDeletedEvent {
            get {
                return ResourceManager.GetString("AccountInCredentialsVaultDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Accounts in credentials vault merged.
        /// </summary>
        public static string AccountsInCredentialsVaultMergedEvent {
            get {
                return ResourceManager.GetString("AccountsInCredentialsVaultMergedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Paths of volume block mappings are invalid.
        /// </summary>
        public static string ActiveBlockMappingInvalidPathEvent {
            get {
                return ResourceManager.GetString("ActiveBlockMappingInvalidPathEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Added agent of {0} {1} to remote master core {2}..
        /// </summary>
        public static string AddAgentToRemoteMasterCoreEvent {
            get {
                return ResourceManager.GetString("AddAgentToRemoteMasterCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Added agent of {0} {1} to remote slave core {2}..
        /// </summary>
        public static string AddAgentToRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("AddAgentToRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Starting to initialize existent volumes is suspended due to pairing process..
        /// </summary>
        public static string AddExistentRepositoriesEvent {
            get {
                return ResourceManager.GetString("AddExistentRepositoriesEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This machine cannot be add as agent of {0} {1} to remote slave core {2}..
        /// </summary>
        public static string AddingAgentToRemoteSlaveCoreDeniedEvent {
            get {
                return ResourceManager.GetString("AddingAgentToRemoteSlaveCoreDeniedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to add agent of {0}  to remote slave core {1}..
        /// </summary>
        public static string AddingAgentToRemoteSlaveCoreFailedEvent {
            get {
                return ResourceManager.GetString("AddingAgentToRemoteSlaveCoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding agent of {0} {1} to remote slave core {2} was ignored due to duplication..
        /// </summary>
        public static string AddingAgentToRemoteSlaveCoreIgnoredEvent {
            get {
                return ResourceManager.GetString("AddingAgentToRemoteSlaveCoreIgnoredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This machine cannot be protected as it is subject to Replication.
        /// </summary>
        public static string AddingAgentToReplicationDeniedEvent {
            get {
                return ResourceManager.GetString("AddingAgentToReplicationDeniedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery points are being requested by another core.
        /// </summary>
        public static string AddRemoteMountEvent {
            get {
                return ResourceManager.GetString("AddRemoteMountEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping Ad-Hoc Delete on agent due to unreplicated recovery points..
        /// </summary>
        public static string AdHocDeleteSkippedDueToNotReplicatedRecoveryPointsEvent {
            get {
                return ResourceManager.GetString("AdHocDeleteSkippedDueToNotReplicatedRecoveryPointsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping Ad-hoc Delete job for agent {0} because recovery points are in outstanding Seed Drive transfers..
        /// </summary>
        public static string AdHocDeleteSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent {
            get {
                return ResourceManager.GetString("AdHocDeleteSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent added to protection.
        /// </summary>
        public static string AgentAddedToProtectionEvent {
            get {
                return ResourceManager.GetString("AgentAddedToProtectionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled attachability check..
        /// </summary>
        public static string AgentAttachabilityCanceledEvent {
            get {
                return ResourceManager.GetString("AgentAttachabilityCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability check on agent..
        /// </summary>
        public static string AgentAttachabilityEvent {
            get {
                return ResourceManager.GetString("AgentAttachabilityEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability check failed..
        /// </summary>
        public static string AgentAttachabilityFailedEvent {
            get {
                return ResourceManager.GetString("AgentAttachabilityFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability check on agent finished..
        /// </summary>
        public static string AgentAttachabilityFinishedEvent {
            get {
                return ResourceManager.GetString("AgentAttachabilityFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent attachability check skipped..
        /// </summary>
        public static string AgentAttachabilitySkippedEvent {
            get {
                return ResourceManager.GetString("AgentAttachabilitySkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability check on agent started..
        /// </summary>
        public static string AgentAttachabilityStartedEvent {
            get {
                return ResourceManager.GetString("AgentAttachabilityStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent credentials changed.
        /// </summary>
        public static string AgentCredentialsChangedEvent {
            get {
                return ResourceManager.GetString("AgentCredentialsChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent display name changed..
        /// </summary>
        public static string AgentDisplayNameChangedEvent {
            get {
                return ResourceManager.GetString("AgentDisplayNameChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to &lt;b&gt;{0}&lt;/b&gt; running version &lt;b&gt;{1}&lt;/b&gt; doesn&apos;t allow script execution. Update it to enable this functionality..
        /// </summary>
        public static string AgentDoesNotSupportPowerShellExecutionEvent {
            get {
                return ResourceManager.GetString("AgentDoesNotSupportPowerShellExecutionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export configuration changed on agent.
        /// </summary>
        public static string AgentExportConfigurationChangedEvent {
            get {
                return ResourceManager.GetString("AgentExportConfigurationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export configuration deleted on agent.
        /// </summary>
        public static string AgentExportConfigurationDeletedEvent {
            get {
                return ResourceManager.GetString("AgentExportConfigurationDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export configuration was limited on agent..
        /// </summary>
        public static string AgentExportConfigurationLimitedEvent {
            get {
                return ResourceManager.GetString("AgentExportConfigurationLimitedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export configuration set on agent.
        /// </summary>
        public static string AgentExportConfigurationSet {
            get {
                return ResourceManager.GetString("AgentExportConfigurationSet", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export configuration with compression &lt;STRONG&gt;{7}&lt;/STRONG&gt; and encryption &lt;STRONG&gt;{8}&lt;/STRONG&gt; assigned on agent &lt;STRONG&gt;{0}&lt;/STRONG&gt;.
        ///Notification schedule &lt;STRONG&gt;{1}&lt;/STRONG&gt;, notifications times &lt;STRONG&gt;{2}&lt;/STRONG&gt;.
        ///Log truncation schedule &lt;STRONG&gt;{3}&lt;/STRONG&gt;, processes without truncation &lt;STRONG&gt;{4}&lt;/STRONG&gt;, notifications times &lt;STRONG&gt;{5}&lt;/STRONG&gt;, days to keep logs &lt;STRONG&gt;{6}&lt;/STRONG&gt;..
        /// </summary>
        public static string AgentExportConfigurationSetEvent {
            get {
                return ResourceManager.GetString("AgentExportConfigurationSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Host name changed on agent..
        /// </summary>
        public static string AgentHostNameChangedEvent {
            get {
                return ResourceManager.GetString("AgentHostNameChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License activated on agent.
        /// </summary>
        public static string AgentLicenseActivatedEvent {
            get {
                return ResourceManager.GetString("AgentLicenseActivatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License deactivated on agent.
        /// </summary>
        public static string AgentLicenseDeactivatedEvent {
            get {
                return ResourceManager.GetString("AgentLicenseDeactivatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to State of license on agent changed..
        /// </summary>
        public static string AgentLicenseStateChanged {
            get {
                return ResourceManager.GetString("AgentLicenseStateChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to State of license changed..
        /// </summary>
        public static string AgentLicenseStateChangedEvent {
            get {
                return ResourceManager.GetString("AgentLicenseStateChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled log truncation check..
        /// </summary>
        public static string AgentLogTruncationCanceledEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Completed logs truncation on agent. {0} logs files were deleted..
        /// </summary>
        public static string AgentLogTruncationCompletedEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationCompletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logs truncation was limited on agent..
        /// </summary>
        public static string AgentLogTruncationConfigurationLimitedEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationConfigurationLimitedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Logs truncation check on agent. Logs files were not deleted..
        /// </summary>
        public static string AgentLogTruncationFailedEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started forced log truncation on agent..
        /// </summary>
        public static string AgentLogTruncationForcedEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationForcedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped log truncation on agent. Agent with abnormal state..
        /// </summary>
        public static string AgentLogTruncationSkippedAbnormalEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationSkippedAbnormalEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped log truncation on agent. Agent not found on core..
        /// </summary>
        public static string AgentLogTruncationSkippedEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped log truncation on agent. Agent is in paused state..
        /// </summary>
        public static string AgentLogTruncationSkippedInfoEvent {
            get {
                return ResourceManager.GetString("AgentLogTruncationSkippedInfoEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notification GroupList settings changed on agent..
        /// </summary>
        public static string AgentNotificationGroupsSettingsChangedEvent {
            get {
                return ResourceManager.GetString("AgentNotificationGroupsSettingsChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent was offline while deleting recovery points.
        /// </summary>
        public static string AgentOfflineDuringDeletionEvent {
            get {
                return ResourceManager.GetString("AgentOfflineDuringDeletionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Port changed on agent.
        /// </summary>
        public static string AgentPortChangedEvent {
            get {
                return ResourceManager.GetString("AgentPortChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to pause protection of agent {0 }. Paused protection of protected agent is supported only on Linux."/&gt;
        /// </summary>
        public static string AgentProtectionCannotPauseEvent {
            get {
                return ResourceManager.GetString("AgentProtectionCannotPauseEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection configuration changed on agent.
        /// </summary>
        public static string AgentProtectionConfigurationChangedEvent {
            get {
                return ResourceManager.GetString("AgentProtectionConfigurationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection configuration was set on agent.
        /// </summary>
        public static string AgentProtectionConfigurationSetEvent {
            get {
                return ResourceManager.GetString("AgentProtectionConfigurationSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection paused for a period on agent..
        /// </summary>
        public static string AgentProtectionPausedForPeriodEvent {
            get {
                return ResourceManager.GetString("AgentProtectionPausedForPeriodEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection paused until resumed on agent..
        /// </summary>
        public static string AgentProtectionPausedUntilResumedEvent {
            get {
                return ResourceManager.GetString("AgentProtectionPausedUntilResumedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection resumed on agent..
        /// </summary>
        public static string AgentProtectionResumedEvent {
            get {
                return ResourceManager.GetString("AgentProtectionResumedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery points for agent are present in multiple repositories. This and other key properties should be the same across all the repositories in a configuration.
        /// </summary>
        public static string AgentRecoveryPointsPresentInMultipleRepositoriesEvent {
            get {
                return ResourceManager.GetString("AgentRecoveryPointsPresentInMultipleRepositoriesEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent removed from protection.
        /// </summary>
        public static string AgentRemovedFromProtectionEvent {
            get {
                return ResourceManager.GetString("AgentRemovedFromProtectionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started removing agent from protection.
        /// </summary>
        public static string AgentRemovingFromProtectionStartedEvent {
            get {
                return ResourceManager.GetString("AgentRemovingFromProtectionStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent was repaired..
        /// </summary>
        public static string AgentRepairedEvent {
            get {
                return ResourceManager.GetString("AgentRepairedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replicating agent..
        /// </summary>
        public static string AgentReplicationEvent {
            get {
                return ResourceManager.GetString("AgentReplicationEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication state was changed to failback state on slave core..
        /// </summary>
        public static string AgentReplicationFailbackSlaveCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationFailbackSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication state was changed to failed failover state on slave core..
        /// </summary>
        public static string AgentReplicationFailedFailoverSlaveCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationFailedFailoverSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication state was changed to failover state on slave core..
        /// </summary>
        public static string AgentReplicationFailoverSlaveCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationFailoverSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication subscription on slave is paused by the master..
        /// </summary>
        public static string AgentReplicationPausedByRemoteCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationPausedByRemoteCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication state was changed to pending failover state on slave core..
        /// </summary>
        public static string AgentReplicationPendingFailoverSlaveCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationPendingFailoverSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication request for {0} {1} from remote core {2} was declined.
        /// </summary>
        public static string AgentReplicationRequestIgnoredByThisCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationRequestIgnoredByThisCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to replication request for {0} {1} from remote master core {2}.
        /// </summary>
        public static string AgentReplicationRequestReceivedFromRemoteMasterCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationRequestReceivedFromRemoteMasterCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication subscription on slave is resumed by the master..
        /// </summary>
        public static string AgentReplicationResumedByRemoteCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationResumedByRemoteCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent replication state was changed to started failover state on slave core..
        /// </summary>
        public static string AgentReplicationStartedFailoverSlaveCoreEvent {
            get {
                return ResourceManager.GetString("AgentReplicationStartedFailoverSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent backup store was changed..
        /// </summary>
        public static string AgentRepositoryChangedEvent {
            get {
                return ResourceManager.GetString("AgentRepositoryChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The backup store containing agent recovery points is unreachable (volumes encryption passphrase).
        /// </summary>
        public static string AgentRepositoryUnreachableEvent {
            get {
                return ResourceManager.GetString("AgentRepositoryUnreachableEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agents were changed in agent group..
        /// </summary>
        public static string AgentsGroupsChangedEvent {
            get {
                return ResourceManager.GetString("AgentsGroupsChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent status changed..
        /// </summary>
        public static string AgentStatusChangedEvent {
            get {
                return ResourceManager.GetString("AgentStatusChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent transfer configuration was set..
        /// </summary>
        public static string AgentTransferConfigurationSetEvent {
            get {
                return ResourceManager.GetString("AgentTransferConfigurationSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent was unauthorized while deleting recovery points.
        /// </summary>
        public static string AgentUnauthorizedDuringDeletionEvent {
            get {
                return ResourceManager.GetString("AgentUnauthorizedDuringDeletionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Running version is much older than the oldest supported version.
        /// </summary>
        public static string AgentVersionMuchOlderEvent {
            get {
                return ResourceManager.GetString("AgentVersionMuchOlderEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Appliance.
        /// </summary>
        public static string ApplianceEventsGroup {
            get {
                return ResourceManager.GetString("ApplianceEventsGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Appliance status changed.
        /// </summary>
        public static string ApplianceStatusChangedEvent {
            get {
                return ResourceManager.GetString("ApplianceStatusChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Application Support.
        /// </summary>
        public static string ApplicationSupportGroup {
            get {
                return ResourceManager.GetString("ApplicationSupportGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Archive.
        /// </summary>
        public static string ArchiveEvent {
            get {
                return ResourceManager.GetString("ArchiveEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Catalog Archives.
        /// </summary>
        public static string ArchiveGroup {
            get {
                return ResourceManager.GetString("ArchiveGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability Check.
        /// </summary>
        public static string AttachabilityGroup {
            get {
                return ResourceManager.GetString("AttachabilityGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to attach mail store back..
        /// </summary>
        public static string AttachBackFailedEvent {
            get {
                return ResourceManager.GetString("AttachBackFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mail store successfully attached back..
        /// </summary>
        public static string AttachBackSucceededEvent {
            get {
                return ResourceManager.GetString("AttachBackSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attach failed..
        /// </summary>
        public static string AttachFailedEvent {
            get {
                return ResourceManager.GetString("AttachFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attached.
        /// </summary>
        public static string AttachSucceededEvent {
            get {
                return ResourceManager.GetString("AttachSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Report added.
        /// </summary>
        public static string AutoReportAddedEvent {
            get {
                return ResourceManager.GetString("AutoReportAddedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Report changed.
        /// </summary>
        public static string AutoReportChangedEvent {
            get {
                return ResourceManager.GetString("AutoReportChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Report deleted.
        /// </summary>
        public static string AutoReportDeletedEvent {
            get {
                return ResourceManager.GetString("AutoReportDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to generate auto report..
        /// </summary>
        public static string AutoReportGenerationFailedEvent {
            get {
                return ResourceManager.GetString("AutoReportGenerationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Report.
        /// </summary>
        public static string AutoReportGroup {
            get {
                return ResourceManager.GetString("AutoReportGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Report paused.
        /// </summary>
        public static string AutoReportPausedEvent {
            get {
                return ResourceManager.GetString("AutoReportPausedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Report resumed.
        /// </summary>
        public static string AutoReportResumedEvent {
            get {
                return ResourceManager.GetString("AutoReportResumedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to send auto report document by email..
        /// </summary>
        public static string AutoReportToEmailFailedEvent {
            get {
                return ResourceManager.GetString("AutoReportToEmailFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto report document was sent by email successfully..
        /// </summary>
        public static string AutoReportToEmailSucceededEvent {
            get {
                return ResourceManager.GetString("AutoReportToEmailSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to save auto report to file..
        /// </summary>
        public static string AutoReportToFileFailedEvent {
            get {
                return ResourceManager.GetString("AutoReportToFileFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto report document was saved to file successfully..
        /// </summary>
        public static string AutoReportToFileSucceededEvent {
            get {
                return ResourceManager.GetString("AutoReportToFileSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Auto Update.
        /// </summary>
        public static string AutoUpdateGroup {
            get {
                return ResourceManager.GetString("AutoUpdateGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aborting the task of deletion recovery points because Azure repository is not available..
        /// </summary>
        public static string AzureRepositoryOfflineWhileDeletingEvent {
            get {
                return ResourceManager.GetString("AzureRepositoryOfflineWhileDeletingEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type {0} has been cancelled..
        /// </summary>
        public static string BackgroundJobCanceledEvent {
            get {
                return ResourceManager.GetString("BackgroundJobCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to cancel background job with id &lt;b&gt;{0}&lt;/b&gt;. A possible cause is that the specified background job could not be found..
        /// </summary>
        public static string BackgroundJobCancellationFailedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobCancellationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type {0} doesn&apos;t support cancellation..
        /// </summary>
        public static string BackgroundJobCancellationNotSupportedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobCancellationNotSupportedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type &lt;b&gt;{0}&lt;/b&gt; has been completed successfully..
        /// </summary>
        public static string BackgroundJobCompletedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobCompletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Delayed.
        /// </summary>
        public static string BackgroundJobDelayed {
            get {
                return ResourceManager.GetString("BackgroundJobDelayed", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type &lt;b&gt;{0}&lt;/b&gt; was delayed for &lt;b&gt;{2}&lt;/b&gt; seconds..
        /// </summary>
        public static string BackgroundJobDelayedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobDelayedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background Job.
        /// </summary>
        public static string BackgroundJobEvent {
            get {
                return ResourceManager.GetString("BackgroundJobEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type {0} has failed..
        /// </summary>
        public static string BackgroundJobFailedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start background job of type {0}..
        /// </summary>
        public static string BackgroundJobFailedToStartEvent {
            get {
                return ResourceManager.GetString("BackgroundJobFailedToStartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type {0} has been enqueued..
        /// </summary>
        public static string BackgroundJobQueuedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobQueuedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background jobs settings have been updated..
        /// </summary>
        public static string BackgroundJobSettingsUpdatedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobSettingsUpdatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Jobs processing resumed..
        /// </summary>
        public static string BackgroundJobsProcessingResumedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobsProcessingResumedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Jobs processing suspended..
        /// </summary>
        public static string BackgroundJobsProcessingSuspendedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobsProcessingSuspendedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background job &lt;b&gt;{1}&lt;/b&gt; of type {0} has started..
        /// </summary>
        public static string BackgroundJobStartedEvent {
            get {
                return ResourceManager.GetString("BackgroundJobStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Earliest recovery point created for agent &apos;{0}&apos;..
        /// </summary>
        public static string BackupRepositoryCreatedEvent {
            get {
                return ResourceManager.GetString("BackupRepositoryCreatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Earliest recovery point deleted for agent &apos;{0}&apos;..
        /// </summary>
        public static string BackupRepositoryDeletedEvent {
            get {
                return ResourceManager.GetString("BackupRepositoryDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup Store.
        /// </summary>
        public static string BackupRepositoryGroup {
            get {
                return ResourceManager.GetString("BackupRepositoryGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup store mounted..
        /// </summary>
        public static string BackupRepositoryMountEvent {
            get {
                return ResourceManager.GetString("BackupRepositoryMountEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Backup store unmounted..
        /// </summary>
        public static string BackupRepositoryUnmountEvent {
            get {
                return ResourceManager.GetString("BackupRepositoryUnmountEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to absence any meaningful data..
        /// </summary>
        public static string BlockedTransferEvent {
            get {
                return ResourceManager.GetString("BlockedTransferEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cancelled boot CD creation..
        /// </summary>
        public static string BootCdCancelledEvent {
            get {
                return ResourceManager.GetString("BootCdCancelledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD &quot;{0}&quot; has been build. Size of ISO file: {1}..
        /// </summary>
        public static string BootCdCreatedEvent {
            get {
                return ResourceManager.GetString("BootCdCreatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD seed drive is being prepared.
        /// </summary>
        public static string BootCdCreationStartedEvent {
            get {
                return ResourceManager.GetString("BootCdCreationStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD image &apos;{0}&apos; has been deleted..
        /// </summary>
        public static string BootCdDeletedEvent {
            get {
                return ResourceManager.GetString("BootCdDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Unable to create ISO file..
        /// </summary>
        public static string BootCdFailedEvent {
            get {
                return ResourceManager.GetString("BootCdFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD creation.
        /// </summary>
        public static string BootCdGroup {
            get {
                return ResourceManager.GetString("BootCdGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to adding machine.
        /// </summary>
        public static string BulkProtectErrorEvent {
            get {
                return ResourceManager.GetString("BulkProtectErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Bulkprotect.
        /// </summary>
        public static string BulkProtectGroup {
            get {
                return ResourceManager.GetString("BulkProtectGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transactional-safe processing of data is not supported on non-Windows agent.
        /// </summary>
        public static string CannotEnableAppSupportForNonWindowsEvent {
            get {
                return ResourceManager.GetString("CannotEnableAppSupportForNonWindowsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to fix orphaned recovery points because files change.
        /// </summary>
        public static string CannotFixOrphansEvent {
            get {
                return ResourceManager.GetString("CannotFixOrphansEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to upload new clone disk because capacity limit is exceeded.
        /// </summary>
        public static string CapacityLimitExceededErrorEvent {
            get {
                return ResourceManager.GetString("CapacityLimitExceededErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot create a new clone disk because capacity limit is exceeded. There should be enough space for a full backup.
        /// </summary>
        public static string CapacityLimitExceededWarningEvent {
            get {
                return ResourceManager.GetString("CapacityLimitExceededWarningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Adding new data to clone disk may exceed, the capacity limit.
        /// </summary>
        public static string CapacityLimitExceedingWarningEvent {
            get {
                return ResourceManager.GetString("CapacityLimitExceedingWarningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled check and test items in recovery points and backup stores..
        /// </summary>
        public static string CheckBackupCanceledEvent {
            get {
                return ResourceManager.GetString("CheckBackupCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run check and test..
        /// </summary>
        public static string CheckBackupFailedEvent {
            get {
                return ResourceManager.GetString("CheckBackupFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Check &amp; Test job has completed..
        /// </summary>
        public static string CheckBackupFinishedEvent {
            get {
                return ResourceManager.GetString("CheckBackupFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started to check and test items in recovery points and backup stores..
        /// </summary>
        public static string CheckBackupStartedEvent {
            get {
                return ResourceManager.GetString("CheckBackupStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled volume checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt;..
        /// </summary>
        public static string ChecksumCheckCanceledForAgentEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckCanceledForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled database checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt;..
        /// </summary>
        public static string ChecksumCheckCanceledForDatabaseEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckCanceledForDatabaseEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checksum check.
        /// </summary>
        public static string ChecksumCheckEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed volume checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt;..
        /// </summary>
        public static string ChecksumCheckFailedForAgentEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckFailedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed database checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt; due to corruption..
        /// </summary>
        public static string ChecksumCheckFailedForDatabaseDueToCorruptionEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckFailedForDatabaseDueToCorruptionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed database checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt;..
        /// </summary>
        public static string ChecksumCheckFailedForDatabaseEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckFailedForDatabaseEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successful volume checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt;..
        /// </summary>
        public static string ChecksumCheckFinishedForAgentEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckFinishedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successful database checksum check for agent &apos;{0}&apos; on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt;..
        /// </summary>
        public static string ChecksumCheckFinishedForDatabaseEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckFinishedForDatabaseEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updated checksum check request for agent &apos;{0}&apos; due to latest changes. Requested {1} requests in total..
        /// </summary>
        public static string ChecksumCheckRequestUpdatedForAgentEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckRequestUpdatedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped volume checksum check for agent &apos;{0}&apos;. The request was cancelled during execution..
        /// </summary>
        public static string ChecksumCheckSkippedForAgentEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckSkippedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume checksum check started for agent &apos;{0}&apos; using &lt;enum value=&apos;Replay.Core.Interfaces.Common@ChecksumCheckLevel.{1}&apos;/&gt;.
        ///Calculated checksums per second on all drives: avg {2}, stdev {3}, min {4}, max {5}..
        /// </summary>
        public static string ChecksumCheckStartedForAgentEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckStartedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database checksum check started for agent &apos;{0}&apos; using &lt;enum value=&apos;Replay.Core.Interfaces.Common@ChecksumCheckLevel.{1}&apos;/&gt;.
        ///Calculated checksums per second on all drives: avg {2}, stdev {3}, min {4}, max {5}..
        /// </summary>
        public static string ChecksumCheckStartedForDatabaseEvent {
            get {
                return ResourceManager.GetString("ChecksumCheckStartedForDatabaseEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to There is already a backup utility job running. It will be restarted if needed..
        /// </summary>
        public static string CleanerJobIsAlreadyRunningEvent {
            get {
                return ResourceManager.GetString("CleanerJobIsAlreadyRunningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some agents using the same cloud were changed in cloud..
        /// </summary>
        public static string CloudAccountConfigurationChangedEvent {
            get {
                return ResourceManager.GetString("CloudAccountConfigurationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cloud configuration changed..
        /// </summary>
        public static string CloudConfigurationChangedEvent {
            get {
                return ResourceManager.GetString("CloudConfigurationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cloud Replication.
        /// </summary>
        public static string CloudReplicationGroup {
            get {
                return ResourceManager.GetString("CloudReplicationGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run deployment job..
        /// </summary>
        public static string CloudReplicationStartFailedEvent {
            get {
                return ResourceManager.GetString("CloudReplicationStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cloud Accounts.
        /// </summary>
        public static string CloudsGroup {
            get {
                return ResourceManager.GetString("CloudsGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hyper-V Clusters.
        /// </summary>
        public static string ClustersGroup {
            get {
                return ResourceManager.GetString("ClustersGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aborting the task of backup because cluster has unreachable volumes of shared hard disk. Please refer to the list of missing volumes in the details of the event..
        /// </summary>
        public static string ClusterTransferUnreachableVolumesEvent {
            get {
                return ResourceManager.GetString("ClusterTransferUnreachableVolumesEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled applications server logs collection job with id {0}..
        /// </summary>
        public static string CollectServerLogsCanceledEvent {
            get {
                return ResourceManager.GetString("CollectServerLogsCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run applications server logs collection..
        /// </summary>
        public static string CollectServerLogsFailedEvent {
            get {
                return ResourceManager.GetString("CollectServerLogsFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Collect Applications Server Logs job has completed..
        /// </summary>
        public static string CollectServerLogsFinishedEvent {
            get {
                return ResourceManager.GetString("CollectServerLogsFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started to collect applications server logs with job id {0}..
        /// </summary>
        public static string CollectServerLogsStartedEvent {
            get {
                return ResourceManager.GetString("CollectServerLogsStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration.
        /// </summary>
        public static string ConfigurationGroup {
            get {
                return ResourceManager.GetString("ConfigurationGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core backup has been cancelled..
        /// </summary>
        public static string CoreBackupCanceledEvent {
            get {
                return ResourceManager.GetString("CoreBackupCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core backup failed..
        /// </summary>
        public static string CoreBackupFailedEvent {
            get {
                return ResourceManager.GetString("CoreBackupFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core backup has completed..
        /// </summary>
        public static string CoreBackupFinishedEvent {
            get {
                return ResourceManager.GetString("CoreBackupFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core backup has been started..
        /// </summary>
        public static string CoreBackupStartedEvent {
            get {
                return ResourceManager.GetString("CoreBackupStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration backup failed..
        /// </summary>
        public static string CoreConfigurationBackupFailedEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationBackupFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration backup was skipped (the configuration doesn&apos;t change since last backup)..
        /// </summary>
        public static string CoreConfigurationBackupSkippedEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationBackupSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration backup finished..
        /// </summary>
        public static string CoreConfigurationBackupSucceededEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationBackupSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration restore failed..
        /// </summary>
        public static string CoreConfigurationRestoreFailedEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationRestoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration restore is in progress (restored {0}%)..
        /// </summary>
        public static string CoreConfigurationRestoreProgressEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationRestoreProgressEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configuration restore has been started..
        /// </summary>
        public static string CoreConfigurationRestoreStartedEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationRestoreStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core configuration restore has succeeded, core restart is not required..
        /// </summary>
        public static string CoreConfigurationRestoreWithoutRestartSucceedEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationRestoreWithoutRestartSucceedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core configuration restore has succeeded, core restart is required..
        /// </summary>
        public static string CoreConfigurationRestoreWithRestartSucceedEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationRestoreWithRestartSucceedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core configuration was set.
        /// </summary>
        public static string CoreConfigurationSetEvent {
            get {
                return ResourceManager.GetString("CoreConfigurationSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled restore core configuration..
        /// </summary>
        public static string CoreRestoreCanceledEvent {
            get {
                return ResourceManager.GetString("CoreRestoreCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to restore core configuration..
        /// </summary>
        public static string CoreRestoreFailedEvent {
            get {
                return ResourceManager.GetString("CoreRestoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore core configuration job has completed..
        /// </summary>
        public static string CoreRestoreFinishedEvent {
            get {
                return ResourceManager.GetString("CoreRestoreFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; has been restored..
        /// </summary>
        public static string CoreRestoreRecoveryPointExistsEvent {
            get {
                return ResourceManager.GetString("CoreRestoreRecoveryPointExistsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped restore core configuration..
        /// </summary>
        public static string CoreRestoreSkippedEvent {
            get {
                return ResourceManager.GetString("CoreRestoreSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started to restore core configuration..
        /// </summary>
        public static string CoreRestoreStartedEvent {
            get {
                return ResourceManager.GetString("CoreRestoreStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started to restore core configuration to {0}. Because this location already contains desired configuration, all future modifications will affect current core configuration..
        /// </summary>
        public static string CoreRestoreStartedToRepositoryEvent {
            get {
                return ResourceManager.GetString("CoreRestoreStartedToRepositoryEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore the code of service with the name: &lt;b&gt;{0}&lt;/b&gt; has failed..
        /// </summary>
        public static string CoreServiceConfigurationRestoreFailedEvent {
            get {
                return ResourceManager.GetString("CoreServiceConfigurationRestoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core.
        /// </summary>
        public static string CoreServiceGroup {
            get {
                return ResourceManager.GetString("CoreServiceGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core localization changed..
        /// </summary>
        public static string CoreServiceLocalizationChangedEvent {
            get {
                return ResourceManager.GetString("CoreServiceLocalizationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core started..
        /// </summary>
        public static string CoreServiceStartedEvent {
            get {
                return ResourceManager.GetString("CoreServiceStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core state changed..
        /// </summary>
        public static string CoreServiceStateChangedEvent {
            get {
                return ResourceManager.GetString("CoreServiceStateChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core stopping normally.
        /// </summary>
        public static string CoreServiceStoppingNormallyEvent {
            get {
                return ResourceManager.GetString("CoreServiceStoppingNormallyEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core stopping with error.
        /// </summary>
        public static string CoreServiceStoppingWithErrorEvent {
            get {
                return ResourceManager.GetString("CoreServiceStoppingWithErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core terminated unexpectedly..
        /// </summary>
        public static string CoreServiceTerminatedUnexpectedlyEvent {
            get {
                return ResourceManager.GetString("CoreServiceTerminatedUnexpectedlyEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core settings were set.
        /// </summary>
        public static string CoreSettingsSetEvent {
            get {
                return ResourceManager.GetString("CoreSettingsSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled creating of bootable USB key for restoration of bare metal..
        /// </summary>
        public static string CreateBmrUsbKeyJobCanceledEvent {
            get {
                return ResourceManager.GetString("CreateBmrUsbKeyJobCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to It failed to create a bootable USB key for restoration of bare metal..
        /// </summary>
        public static string CreateBmrUsbKeyJobFailedEvent {
            get {
                return ResourceManager.GetString("CreateBmrUsbKeyJobFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Finished creating of bootable USB key for restoration of bare metal..
        /// </summary>
        public static string CreateBmrUsbKeyJobFinishedEvent {
            get {
                return ResourceManager.GetString("CreateBmrUsbKeyJobFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started creating of bootable USB key for restoration of bare metal..
        /// </summary>
        public static string CreateBmrUsbKeyJobStartedEvent {
            get {
                return ResourceManager.GetString("CreateBmrUsbKeyJobStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Credentials Vault.
        /// </summary>
        public static string CredentialsVaultGroup {
            get {
                return ResourceManager.GetString("CredentialsVaultGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled attachability check for agent &quot;{0}&quot; databases..
        /// </summary>
        public static string DatabaseAttachabilityCanceledEvent {
            get {
                return ResourceManager.GetString("DatabaseAttachabilityCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database attachability check for agent &quot;{0}&quot; database..
        /// </summary>
        public static string DatabaseAttachabilityEvent {
            get {
                return ResourceManager.GetString("DatabaseAttachabilityEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run attachability check for agent &quot;{0}&quot; databases..
        /// </summary>
        public static string DatabaseAttachabilityFailedEvent {
            get {
                return ResourceManager.GetString("DatabaseAttachabilityFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability check for agent &quot;{0}&quot; databases has completed..
        /// </summary>
        public static string DatabaseAttachabilityFinishedEvent {
            get {
                return ResourceManager.GetString("DatabaseAttachabilityFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped attachability check for agent &quot;{0}&quot; databases..
        /// </summary>
        public static string DatabaseAttachabilitySkippedEvent {
            get {
                return ResourceManager.GetString("DatabaseAttachabilitySkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started databases attachability check for agent &quot;{0}&quot;..
        /// </summary>
        public static string DatabaseAttachabilityStartedEvent {
            get {
                return ResourceManager.GetString("DatabaseAttachabilityStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Databases checksum check.
        /// </summary>
        public static string DatabaseChecksumCheckEvent {
            get {
                return ResourceManager.GetString("DatabaseChecksumCheckEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database retention.
        /// </summary>
        public static string DatabaseRetentionGroup {
            get {
                return ResourceManager.GetString("DatabaseRetentionGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Performed cleanup of old databases registry data. {0} agents and {1} recovery points were deleted..
        /// </summary>
        public static string DatabaseRetentionOldDataWasDeletedEvent {
            get {
                return ResourceManager.GetString("DatabaseRetentionOldDataWasDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deduplication cache.
        /// </summary>
        public static string DedupeCacheGroup {
            get {
                return ResourceManager.GetString("DedupeCacheGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Removed agent from {0} {1} from remote master core {2}..
        /// </summary>
        public static string DeleteAgentFromRemoteMasterCoreEvent {
            get {
                return ResourceManager.GetString("DeleteAgentFromRemoteMasterCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Removed agent from {0} {1} from remote slave core {2}..
        /// </summary>
        public static string DeleteAgentFromRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("DeleteAgentFromRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD temporary files deletion has been cancelled.the path is {0}, size is {1} Kb ..
        /// </summary>
        public static string DeleteBootCdTemporaryFilesCanceledEvent {
            get {
                return ResourceManager.GetString("DeleteBootCdTemporaryFilesCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfuly deleted all temporary files by path {0}, total size of files is {1} Kb..
        /// </summary>
        public static string DeleteBootCdTemporaryFilesCompletedEvent {
            get {
                return ResourceManager.GetString("DeleteBootCdTemporaryFilesCompletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD temporary files deletion has failed. Error details : {0}..
        /// </summary>
        public static string DeleteBootCdTemporaryFilesFailedEvent {
            get {
                return ResourceManager.GetString("DeleteBootCdTemporaryFilesFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Boot CD temporary files deletion has been started on path: {0}..
        /// </summary>
        public static string DeleteBootCdTemporaryFilesStartedEvent {
            get {
                return ResourceManager.GetString("DeleteBootCdTemporaryFilesStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleted {0}, the path is &apos;{1}&apos;..
        /// </summary>
        public static string DeleteRemoteMasterCoreEvent {
            get {
                return ResourceManager.GetString("DeleteRemoteMasterCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleted {0}, the path is &apos;{1}&apos;..
        /// </summary>
        public static string DeleteRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("DeleteRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment for agent &apos;{0}&apos; of cloud virtual machine based on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt; cancelled..
        /// </summary>
        public static string DeployCloudVirtualMachineCanceledEvent {
            get {
                return ResourceManager.GetString("DeployCloudVirtualMachineCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment job failed to enqueue..
        /// </summary>
        public static string DeployCloudVirtualMachineEnqueueFailedEvent {
            get {
                return ResourceManager.GetString("DeployCloudVirtualMachineEnqueueFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment for agent &apos;{0}&apos; of cloud virtual machine based on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt; failed..
        /// </summary>
        public static string DeployCloudVirtualMachineFailedEvent {
            get {
                return ResourceManager.GetString("DeployCloudVirtualMachineFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment for agent &apos;{0}&apos; of cloud virtual machine based on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt; queued..
        /// </summary>
        public static string DeployCloudVirtualMachineQueuedEvent {
            get {
                return ResourceManager.GetString("DeployCloudVirtualMachineQueuedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment for agent &apos;{0}&apos; of cloud virtual machine based on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt; started..
        /// </summary>
        public static string DeployCloudVirtualMachineStartedEvent {
            get {
                return ResourceManager.GetString("DeployCloudVirtualMachineStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deployment for agent &apos;{0}&apos; of cloud virtual machine based on recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{1}&lt;/span&gt; successfully completed..
        /// </summary>
        public static string DeployCloudVirtualMachineSucceededEvent {
            get {
                return ResourceManager.GetString("DeployCloudVirtualMachineSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Detachment failed..
        /// </summary>
        public static string DetachFailedEvent {
            get {
                return ResourceManager.GetString("DetachFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The machine has been detached and is no longer being protected.
        /// </summary>
        public static string DetachSucceededEvent {
            get {
                return ResourceManager.GetString("DetachSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Direct to Target.
        /// </summary>
        public static string DirectToTargetGroup {
            get {
                return ResourceManager.GetString("DirectToTargetGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Direct to target option will be unavailable due to version mismatch.
        /// </summary>
        public static string DirectToTargetOptionIsUnavailableEvent {
            get {
                return ResourceManager.GetString("DirectToTargetOptionIsUnavailableEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All recovery points for agent &quot;{0}&quot; have been dismounted..
        /// </summary>
        public static string DismountAllRecoveryPointsForAgentEvent {
            get {
                return ResourceManager.GetString("DismountAllRecoveryPointsForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All recovery points of current core have been dismounted..
        /// </summary>
        public static string DismountAllRecoveryPointsOnCoreEvent {
            get {
                return ResourceManager.GetString("DismountAllRecoveryPointsOnCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to dismount recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; of agent &quot;{1}&quot;. A possible cause is that recovery point is not mounted (through user interface) or can be in use by other components of software, e.g. Exchange server..
        /// </summary>
        public static string DismountFailedEvent {
            get {
                return ResourceManager.GetString("DismountFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; of agent &quot;{1}&quot; has been dismounted..
        /// </summary>
        public static string DismountSucceededEvent {
            get {
                return ResourceManager.GetString("DismountSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Completed nightly job of collecting agents logs.
        /// </summary>
        public static string DownloadAgentLogsNightlyJobFinishedEvent {
            get {
                return ResourceManager.GetString("DownloadAgentLogsNightlyJobFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started nightly job of collecting agents logs.
        /// </summary>
        public static string DownloadAgentLogsNightlyJobStartedEvent {
            get {
                return ResourceManager.GetString("DownloadAgentLogsNightlyJobStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading package with version {0} has been cancelled..
        /// </summary>
        public static string DownloadPackageCanceledEvent {
            get {
                return ResourceManager.GetString("DownloadPackageCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to download package with version {0}..
        /// </summary>
        public static string DownloadPackageFailedEvent {
            get {
                return ResourceManager.GetString("DownloadPackageFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The package with version {0} has been downloaded and checked successfully..
        /// </summary>
        public static string DownloadPackageFinishedEvent {
            get {
                return ResourceManager.GetString("DownloadPackageFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading of application package with version {0} from update server is started..
        /// </summary>
        public static string DownloadPackageStartedEvent {
            get {
                return ResourceManager.GetString("DownloadPackageStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to DVM Store.
        /// </summary>
        public static string DvmRepositoryGroup {
            get {
                return ResourceManager.GetString("DvmRepositoryGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Email notification couldn&apos;t be delivered due to these reasons {0}. Please check your notification settings..
        /// </summary>
        public static string EmailNotificationFailedDueToSystemIssuesEvent {
            get {
                return ResourceManager.GetString("EmailNotificationFailedDueToSystemIssuesEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notification message couldn&apos;t be sent due to the errors during sending message through email: &quot;{0}&quot;. Please check your notification settings..
        /// </summary>
        public static string EmailNotificationFailedEvent {
            get {
                return ResourceManager.GetString("EmailNotificationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notification message couldn&apos;t be sent to the following recipients {0} due to the errors during sending message through email. Please check your notification settings..
        /// </summary>
        public static string EmailNotificationForSomeRecipientsFailedEvent {
            get {
                return ResourceManager.GetString("EmailNotificationForSomeRecipientsFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption.
        /// </summary>
        public static string EncryptionGroup {
            get {
                return ResourceManager.GetString("EncryptionGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Added encryption key {0}..
        /// </summary>
        public static string EncryptionKeyCreatedEvent {
            get {
                return ResourceManager.GetString("EncryptionKeyCreatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption key {0} has been locked..
        /// </summary>
        public static string EncryptionKeyLockedEvent {
            get {
                return ResourceManager.GetString("EncryptionKeyLockedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption key {0} has been unlocked, passphrase was set..
        /// </summary>
        public static string EncryptionKeyPassphraseSetEvent {
            get {
                return ResourceManager.GetString("EncryptionKeyPassphraseSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to State of encryption key {0} changed..
        /// </summary>
        public static string EncryptionKeyStatusChangedEvent {
            get {
                return ResourceManager.GetString("EncryptionKeyStatusChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption key {0} has been unlocked..
        /// </summary>
        public static string EncryptionKeyUnlockedEvent {
            get {
                return ResourceManager.GetString("EncryptionKeyUnlockedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VDDK auto-protected objects have been added to the esx agent..
        /// </summary>
        public static string EsxAutoProtectedObjectsAddedEvent {
            get {
                return ResourceManager.GetString("EsxAutoProtectedObjectsAddedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VDDK auto-protected objects have been merged into the esx agent..
        /// </summary>
        public static string EsxAutoProtectedObjectsMergedEvent {
            get {
                return ResourceManager.GetString("EsxAutoProtectedObjectsMergedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VDDK auto-protected objects have been removed from the esx agent..
        /// </summary>
        public static string EsxAutoProtectedObjectsRemovedEvent {
            get {
                return ResourceManager.GetString("EsxAutoProtectedObjectsRemovedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Datastore is full. Protection can cause the virtual machine to hang..
        /// </summary>
        public static string EsxDatastoreFullWarningEvent {
            get {
                return ResourceManager.GetString("EsxDatastoreFullWarningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cannot load SPBM policies. The transport method will be used..
        /// </summary>
        public static string EsxPbmConnectionFailedEvent {
            get {
                return ResourceManager.GetString("EsxPbmConnectionFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ESX(i) host agent added..
        /// </summary>
        public static string EsxServerAgentAddedEvent {
            get {
                return ResourceManager.GetString("EsxServerAgentAddedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The esx agent was offline while deleting recovery points.
        /// </summary>
        public static string EsxServerAgentOfflineDuringDeletionEvent {
            get {
                return ResourceManager.GetString("EsxServerAgentOfflineDuringDeletionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to ESX(i) host agent removed from protection..
        /// </summary>
        public static string EsxServerAgentRemovedFromProtectionEvent {
            get {
                return ResourceManager.GetString("EsxServerAgentRemovedFromProtectionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Windows agent added..
        /// </summary>
        public static string EsxVirtualMachineAgentAddedEvent {
            get {
                return ResourceManager.GetString("EsxVirtualMachineAgentAddedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Windows agent was merged into ESX(i) host agent because protection was enabled for host (vCenter)..
        /// </summary>
        public static string EsxVirtualMachineAgentMergedEvent {
            get {
                return ResourceManager.GetString("EsxVirtualMachineAgentMergedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database successfully opened.
        /// </summary>
        public static string ExchangeDatabaseOpenedEvent {
            get {
                return ResourceManager.GetString("ExchangeDatabaseOpenedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening database.
        /// </summary>
        public static string ExchangeDatabaseStartedOpeningEvent {
            get {
                return ResourceManager.GetString("ExchangeDatabaseStartedOpeningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exchange.
        /// </summary>
        public static string ExchangeGroup {
            get {
                return ResourceManager.GetString("ExchangeGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database remounted successfully.
        /// </summary>
        public static string ExchangeRemountEvent {
            get {
                return ResourceManager.GetString("ExchangeRemountEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start Exchange server. A possible cause is that Exchange server is not licenced, but trying to start a virtual machine..
        /// </summary>
        public static string ExchangeServerStartFailedEvent {
            get {
                return ResourceManager.GetString("ExchangeServerStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfully started Exchange server..
        /// </summary>
        public static string ExchangeServerStartSucceededEvent {
            get {
                return ResourceManager.GetString("ExchangeServerStartSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to stop Exchange server. A possible cause is that Exchange server is running on a Mailbox server to which Exchange server is installed..
        /// </summary>
        public static string ExchangeServerStopFailedEvent {
            get {
                return ResourceManager.GetString("ExchangeServerStopFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exchange server has successfully stopped..
        /// </summary>
        public static string ExchangeServerStopSucceededEvent {
            get {
                return ResourceManager.GetString("ExchangeServerStopSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job has been cancelled..
        /// </summary>
        public static string ExportCanceledEvent {
            get {
                return ResourceManager.GetString("ExportCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job failed to cancel..
        /// </summary>
        public static string ExportCancellingFailedEvent {
            get {
                return ResourceManager.GetString("ExportCancellingFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job failed to start..
        /// </summary>
        public static string ExportCannotStartEvent {
            get {
                return ResourceManager.GetString("ExportCannotStartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job failed to enqueue..
        /// </summary>
        public static string ExportEnqueueFailedEvent {
            get {
                return ResourceManager.GetString("ExportEnqueueFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string ExportEvent {
            get {
                return ResourceManager.GetString("ExportEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job has failed..
        /// </summary>
        public static string ExportFailedEvent {
            get {
                return ResourceManager.GetString("ExportFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job has completed..
        /// </summary>
        public static string ExportFinishedEvent {
            get {
                return ResourceManager.GetString("ExportFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export.
        /// </summary>
        public static string ExportGroup {
            get {
                return ResourceManager.GetString("ExportGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job has put in queue..
        /// </summary>
        public static string ExportQueuedEvent {
            get {
                return ResourceManager.GetString("ExportQueuedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Export job has been started..
        /// </summary>
        public static string ExportStartedEvent {
            get {
                return ResourceManager.GetString("ExportStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to contact license portal - license constraints might be incorrect..
        /// </summary>
        public static string FailedToContactLicensePortal {
            get {
                return ResourceManager.GetString("FailedToContactLicensePortal", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed contact license portal with telemetry &lt;STRONG&gt;{1}&lt;/STRONG&gt;. Error {0}.
        ///Using previous license constraints..
        /// </summary>
        public static string FailedToContactLicensePortalEvent {
            get {
                return ResourceManager.GetString("FailedToContactLicensePortalEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore job has been cancelled..
        /// </summary>
        public static string FileRestoreCanceledEvent {
            get {
                return ResourceManager.GetString("FileRestoreCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run selective restore..
        /// </summary>
        public static string FileRestoreFailedEvent {
            get {
                return ResourceManager.GetString("FileRestoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selective restore started..
        /// </summary>
        public static string FileRestoreStartedEvent {
            get {
                return ResourceManager.GetString("FileRestoreStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selective restore has completed..
        /// </summary>
        public static string FileRestoreSucceededEvent {
            get {
                return ResourceManager.GetString("FileRestoreSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled searching for files..
        /// </summary>
        public static string FileSearchCanceledEvent {
            get {
                return ResourceManager.GetString("FileSearchCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Child job for virtual machine &apos;{0}&apos; by pattern &apos;{2}&apos; finished with error..
        /// </summary>
        public static string FileSearchChildJobFailedEvent {
            get {
                return ResourceManager.GetString("FileSearchChildJobFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to search for files..
        /// </summary>
        public static string FileSearchFailedEvent {
            get {
                return ResourceManager.GetString("FileSearchFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        public static string FileSearchGroup {
            get {
                return ResourceManager.GetString("FileSearchGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Not supported file system found..
        /// </summary>
        public static string FileSearchNotSupportedFileSystemEvent {
            get {
                return ResourceManager.GetString("FileSearchNotSupportedFileSystemEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The search result has reached the limit of &apos;a{0}&apos; items..
        /// </summary>
        public static string FileSearchResultLimitReachedEvent {
            get {
                return ResourceManager.GetString("FileSearchResultLimitReachedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Search result for virtual machine &apos;{0}&apos; by pattern &apos;{1}&apos; received..
        /// </summary>
        public static string FileSearchResultReceivedEvent {
            get {
                return ResourceManager.GetString("FileSearchResultReceivedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started searching for files in virtual machine &apos;{0}&apos; with pattern &apos;{la}&apos;..
        /// </summary>
        public static string FileSearchStartedEvent {
            get {
                return ResourceManager.GetString("FileSearchStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Searching for files has succeeded..
        /// </summary>
        public static string FileSearchSucceededEvent {
            get {
                return ResourceManager.GetString("FileSearchSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Forcing agent replication from remote source core failed..
        /// </summary>
        public static string ForceAgentReplicationFromRemoteSourceCoreFailedEvent {
            get {
                return ResourceManager.GetString("ForceAgentReplicationFromRemoteSourceCoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Forcing agent replication to remote slave core failed..
        /// </summary>
        public static string ForceAgentReplicationToRemoteSlaveCoreFailedEvent {
            get {
                return ResourceManager.GetString("ForceAgentReplicationToRemoteSlaveCoreFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to execute delayed task at agent `{0}`..
        /// </summary>
        public static string FtbuDelayedActionFailedEvent {
            get {
                return ResourceManager.GetString("FtbuDelayedActionFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to instantiate object of type &lt;b&gt;{0}&lt;/b&gt; needed for transfer start..
        /// </summary>
        public static string GenericTransferFailedEvent {
            get {
                return ResourceManager.GetString("GenericTransferFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent Group changes.
        /// </summary>
        public static string GroupsGroup {
            get {
                return ResourceManager.GetString("GroupsGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to One or more recovery points of agent &apos;{0}&apos; contain VHDS or shared disks and hence can&apos;t be attachable. Because of that files inside these disks won&apos;t be available for attach and restore..
        /// </summary>
        public static string HyperVAgentHasCloneDiskEvent {
            get {
                return ResourceManager.GetString("HyperVAgentHasCloneDiskEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped Registry Clean..
        /// </summary>
        public static string HyperVAgentRegistryCleanSkippedEvent {
            get {
                return ResourceManager.GetString("HyperVAgentRegistryCleanSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to It&apos;s not possible to connect to SQL Server end point &lt;b&gt;{0}&lt;/b&gt;..
        /// </summary>
        public static string HyperVAgentUnreachableEvent {
            get {
                return ResourceManager.GetString("HyperVAgentUnreachableEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some nodes of cluster &lt;b&gt;{0}&lt;/b&gt; have exchange or SQL agent. These guest machines are skipped from Hyper-V VM protection (use the corresponding agent to protect data inside it)..
        /// </summary>
        public static string HyperVClusterNodeNotProtectedEvent {
            get {
                return ResourceManager.GetString("HyperVClusterNodeNotProtectedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hyper-V.
        /// </summary>
        public static string HyperVGroup {
            get {
                return ResourceManager.GetString("HyperVGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hypervisor account was updated..
        /// </summary>
        public static string HypervisorAccountUpdatedEvent {
            get {
                return ResourceManager.GetString("HypervisorAccountUpdatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hypervisor storage location has been removed..
        /// </summary>
        public static string HypervisorStorageLocationRemovedEvent {
            get {
                return ResourceManager.GetString("HypervisorStorageLocationRemovedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Hypervisor storage locations have been changed..
        /// </summary>
        public static string HypervisorStorageLocationUpdatedEvent {
            get {
                return ResourceManager.GetString("HypervisorStorageLocationUpdatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Machine &quot;{0}&quot; is not found. A possible cause: it was destroyed or rebuilt..
        /// </summary>
        public static string HyperVMachineCorruptedEvent {
            get {
                return ResourceManager.GetString("HyperVMachineCorruptedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to A problem with the VSS service. Protection of this machine is skipped. Please check system logs on the Hyper-V server..
        /// </summary>
        public static string HyperVMachineVssFailedEvent {
            get {
                return ResourceManager.GetString("HyperVMachineVssFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to No active VSS writer is installed for virtual machine.
        ///You may need to install Integration Services inside the virtual machine..
        /// </summary>
        public static string HyperVServerMissingVssWriterEvent {
            get {
                return ResourceManager.GetString("HyperVServerMissingVssWriterEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shared virtual disk of machine &lt;b&gt;{0}&lt;/b&gt; was unprotected due to being updated..
        /// </summary>
        public static string HyperVSharedVirtualDisksUnprotectedEvent {
            get {
                return ResourceManager.GetString("HyperVSharedVirtualDisksUnprotectedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Shared virtual disk of machine &lt;b&gt;{0}&lt;/b&gt; is being unprotected and the agents that protects the disk will be deleted..
        /// </summary>
        public static string HyperVSharedVirtualDisksUnprotectStartedEvent {
            get {
                return ResourceManager.GetString("HyperVSharedVirtualDisksUnprotectStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Some virtual disks on virtual machine &quot;{0}&quot; are remote and can not be backed up propertly. The machine will be processed as online virtual machine and cluster resource will be backed up instead of particular volumes. ({1}).
        /// </summary>
        public static string HyperVSkipRemoteVolumeProtectionEvent {
            get {
                return ResourceManager.GetString("HyperVSkipRemoteVolumeProtectionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Importing data to SafeDataStoring was ignored..
        /// </summary>
        public static string ImportToSafeDataStoringIgnoredEvent {
            get {
                return ResourceManager.GetString("ImportToSafeDataStoringIgnoredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incoming agent replication.
        /// </summary>
        public static string IncomingAgentReplicationEvent {
            get {
                return ResourceManager.GetString("IncomingAgentReplicationEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled incoming replication of agent &quot;{0}&quot;..
        /// </summary>
        public static string IncomingReplicationCanceledEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to incoming replicate agent &quot;{0}&quot;..
        /// </summary>
        public static string IncomingReplicationFailedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incoming replication of agent &quot;{0}&quot; has finished..
        /// </summary>
        public static string IncomingReplicationFinishedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Paused incoming replication of agent {0}..
        /// </summary>
        public static string IncomingReplicationPausedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationPausedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Denied incoming replication request for agent &quot;{0}&quot; from core &lt;strong&gt;{1}&lt;/strong&gt; (DisplayName &quot;{2}&quot;)..
        /// </summary>
        public static string IncomingReplicationRequestDeniedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationRequestDeniedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Granted incoming replication request for agent &quot;{0}&quot; from core &lt;strong&gt;{1}&lt;/strong&gt; (DisplayName &quot;{2}&quot;)..
        /// </summary>
        public static string IncomingReplicationRequestGrantedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationRequestGrantedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Resumed incoming replication of agent {0}..
        /// </summary>
        public static string IncomingReplicationResumedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationResumedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started incoming replication of agent &quot;{0}&quot;..
        /// </summary>
        public static string IncomingReplicationStartedEvent {
            get {
                return ResourceManager.GetString("IncomingReplicationStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Incompatible products detected &lt;b&gt;{0}&lt;/b&gt;.
        ///{1}.
        ///The following products are not compatible with appliance:&lt;b&gt;{2}&lt;/b&gt;.
        ///{3}.
        ///Please review the product compatibility list.
        /// </summary>
        public static string IncompatibleProductsDetectedEvent {
            get {
                return ResourceManager.GetString("IncompatibleProductsDetectedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to initialize deduplication cache..
        /// </summary>
        public static string InitializeDedupeCacheFailedEvent {
            get {
                return ResourceManager.GetString("InitializeDedupeCacheFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Background Jobs.
        /// </summary>
        public static string JobsGroup {
            get {
                return ResourceManager.GetString("JobsGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License constraints changed..
        /// </summary>
        public static string LicenseConstraintsChangedEvent {
            get {
                return ResourceManager.GetString("LicenseConstraintsChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License key changed.
        /// </summary>
        public static string LicenseKeyChanged {
            get {
                return ResourceManager.GetString("LicenseKeyChanged", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License key changed..
        /// </summary>
        public static string LicenseKeyChangedEvent {
            get {
                return ResourceManager.GetString("LicenseKeyChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to License portal successfully contacted..
        /// </summary>
        public static string LicensePortalContacted {
            get {
                return ResourceManager.GetString("LicensePortalContacted", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Contacted license portal with telemetry &lt;STRONG&gt;{1}&lt;/STRONG&gt;. Received license constraints &lt;STRONG&gt;{0}&lt;/STRONG&gt;..
        /// </summary>
        public static string LicensePortalContactedEvent {
            get {
                return ResourceManager.GetString("LicensePortalContactedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Licensing.
        /// </summary>
        public static string LicensingGroup {
            get {
                return ResourceManager.GetString("LicensingGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; of agent &quot;{1}&quot; was dismounted on the local machine..
        /// </summary>
        public static string LocalDismountEvent {
            get {
                return ResourceManager.GetString("LocalDismountEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Local Mount.
        /// </summary>
        public static string LocalMountGroup {
            get {
                return ResourceManager.GetString("LocalMountGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database Log Truncation.
        /// </summary>
        public static string LogTruncationGroup {
            get {
                return ResourceManager.GetString("LogTruncationGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start the agent migration..
        /// </summary>
        public static string MachineMigrationCouldNotStartEvent {
            get {
                return ResourceManager.GetString("MachineMigrationCouldNotStartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent migration has failed due to unrecoverable corruption in the requested recovery points..
        /// </summary>
        public static string MachineMigrationEncounteredCorruptedDataEvent {
            get {
                return ResourceManager.GetString("MachineMigrationEncounteredCorruptedDataEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent migration encountered problems during its execution..
        /// </summary>
        public static string MachineMigrationFacedProblemsEvent {
            get {
                return ResourceManager.GetString("MachineMigrationFacedProblemsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent migration is still in progress but needed to pause. Please unpause by Timeline options or by Recovery Points Window..
        /// </summary>
        public static string MachineMigrationNeedsUserInterventionEvent {
            get {
                return ResourceManager.GetString("MachineMigrationNeedsUserInterventionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent migration settings have been ignored because destination machine already has the same machine identification string as the source..
        /// </summary>
        public static string MachineMigrationSettingsIgnoredEvent {
            get {
                return ResourceManager.GetString("MachineMigrationSettingsIgnoredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The agent migration has been successfully started to convert machine from the &apos;{0}&apos; platform to the &apos;{1}&apos; platform..
        /// </summary>
        public static string MachineMigrationStartedEvent {
            get {
                return ResourceManager.GetString("MachineMigrationStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to add machine.
        /// </summary>
        public static string MachineProtectionFailedEvent {
            get {
                return ResourceManager.GetString("MachineProtectionFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agents.
        /// </summary>
        public static string MachinesGroup {
            get {
                return ResourceManager.GetString("MachinesGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Selective Restore.
        /// </summary>
        public static string MailboxRestoreGroup {
            get {
                return ResourceManager.GetString("MailboxRestoreGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mail store &apos;{0}&apos; on agent &apos;{1}&apos; was already dismounted..
        /// </summary>
        public static string MailStoreAlreadyDismountedEvent {
            get {
                return ResourceManager.GetString("MailStoreAlreadyDismountedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Metadata on agent changed..
        /// </summary>
        public static string MetadataChangedEvent {
            get {
                return ResourceManager.GetString("MetadataChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Metadata.
        /// </summary>
        public static string MetadataGroup {
            get {
                return ResourceManager.GetString("MetadataGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Migration.
        /// </summary>
        public static string MigrationGroup {
            get {
                return ResourceManager.GetString("MigrationGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to attach mail store back..
        /// </summary>
        public static string MountBackFailedEvent {
            get {
                return ResourceManager.GetString("MountBackFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mail store successfully attached back..
        /// </summary>
        public static string MountBackSucceededEvent {
            get {
                return ResourceManager.GetString("MountBackSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled mountability check for agent &quot;{0}&quot;..
        /// </summary>
        public static string MountCheckCanceledForAgentEvent {
            get {
                return ResourceManager.GetString("MountCheckCanceledForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mountability check.
        /// </summary>
        public static string MountCheckEvent {
            get {
                return ResourceManager.GetString("MountCheckEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed mountability check for agent &quot;{0}&quot;..
        /// </summary>
        public static string MountCheckFailedForAgentEvent {
            get {
                return ResourceManager.GetString("MountCheckFailedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed mountability check for mail store &quot;{0}&quot; on agent &quot;{1}&quot; due to corruption..
        /// </summary>
        public static string MountCheckFailedForMailStoreDueToCorruptionEvent {
            get {
                return ResourceManager.GetString("MountCheckFailedForMailStoreDueToCorruptionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed mountability check for mail store &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string MountCheckFailedForMailStoreEvent {
            get {
                return ResourceManager.GetString("MountCheckFailedForMailStoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mountability check for agent &quot;{0}&quot; has completed..
        /// </summary>
        public static string MountCheckFinishedForAgentEvent {
            get {
                return ResourceManager.GetString("MountCheckFinishedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passed mountability check for agent &quot;{0}&quot;..
        /// </summary>
        public static string MountCheckPassedForAgentEvent {
            get {
                return ResourceManager.GetString("MountCheckPassedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Passed mountability check for mail store &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string MountCheckPassedForMailStoreEvent {
            get {
                return ResourceManager.GetString("MountCheckPassedForMailStoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started mountability check for agent &quot;{0}&quot;..
        /// </summary>
        public static string MountCheckStartedForAgentEvent {
            get {
                return ResourceManager.GetString("MountCheckStartedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to mount recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; of agent &quot;{1}&quot;..
        /// </summary>
        public static string MountFailedEvent {
            get {
                return ResourceManager.GetString("MountFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Mount Recovery Point.
        /// </summary>
        public static string MountRecoveryPointEvent {
            get {
                return ResourceManager.GetString("MountRecoveryPointEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; of agent &quot;{1}&quot; had been mounted..
        /// </summary>
        public static string MountSucceededEvent {
            get {
                return ResourceManager.GetString("MountSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled attachability check..
        /// </summary>
        public static string NightlyAttachabilityCanceledEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly recovery point attachability check was limited..
        /// </summary>
        public static string NightlyAttachabilityConfigurationLimitedEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityConfigurationLimitedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly recovery point attachability check.
        /// </summary>
        public static string NightlyAttachabilityEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly recovery point attachability check failed..
        /// </summary>
        public static string NightlyAttachabilityFailedEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability job has completed..
        /// </summary>
        public static string NightlyAttachabilityFinishedEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability job has completed, but encountered errors..
        /// </summary>
        public static string NightlyAttachabilityFinishedWithErrorsEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityFinishedWithErrorsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly recovery point attachability check job file is damaged and can not be started..
        /// </summary>
        public static string NightlyAttachabilityJobCannotStartEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityJobCannotStartEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped nightly recovery point attachability check..
        /// </summary>
        public static string NightlyAttachabilitySkippedEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilitySkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started nightly recovery point attachability check..
        /// </summary>
        public static string NightlyAttachabilityStartedEvent {
            get {
                return ResourceManager.GetString("NightlyAttachabilityStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped nightly checksum check..
        /// </summary>
        public static string NightlyChecksumCheckSkippedEvent {
            get {
                return ResourceManager.GetString("NightlyChecksumCheckSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly.
        /// </summary>
        public static string NightlyGroup {
            get {
                return ResourceManager.GetString("NightlyGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to set up one or more jobs. A possible cause: some jobs are running now..
        /// </summary>
        public static string NightlyJobConfigurationSetupFailedEvent {
            get {
                return ResourceManager.GetString("NightlyJobConfigurationSetupFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly Job.
        /// </summary>
        public static string NightlyJobsGroup {
            get {
                return ResourceManager.GetString("NightlyJobsGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly jobs settings have been updated..
        /// </summary>
        public static string NightlyJobsSettingsUpdatedEvent {
            get {
                return ResourceManager.GetString("NightlyJobsSettingsUpdatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Nightly mountability check was limited..
        /// </summary>
        public static string NightlyMountabilityConfigurationLimitedEvent {
            get {
                return ResourceManager.GetString("NightlyMountabilityConfigurationLimitedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped nightly Oracle integrity check..
        /// </summary>
        public static string NightlyOracleIntegrityCheckSkippedEvent {
            get {
                return ResourceManager.GetString("NightlyOracleIntegrityCheckSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped nightly recovery point retention check..
        /// </summary>
        public static string NightlyRecoveryPointCheckSkippedEvent {
            get {
                return ResourceManager.GetString("NightlyRecoveryPointCheckSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped nightly recovery points merge..
        /// </summary>
        public static string NightlyRollupSkippedEvent {
            get {
                return ResourceManager.GetString("NightlyRollupSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notifications configuration updated..
        /// </summary>
        public static string NotificationConfigurationUpdatedEvent {
            get {
                return ResourceManager.GetString("NotificationConfigurationUpdatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Notifications.
        /// </summary>
        public static string NotificationGroup {
            get {
                return ResourceManager.GetString("NotificationGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to deploy O3E Tasks and Services..
        /// </summary>
        public static string O3EServiceDeploymentFailedEvent {
            get {
                return ResourceManager.GetString("O3EServiceDeploymentFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O3E Tasks and Services deployment has completed..
        /// </summary>
        public static string O3EServiceDeploymentFinishedEvent {
            get {
                return ResourceManager.GetString("O3EServiceDeploymentFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to O3E Tasks and Services deployment has started..
        /// </summary>
        public static string O3EServiceDeploymentStartedEvent {
            get {
                return ResourceManager.GetString("O3EServiceDeploymentStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opening of volume encryption volumeImagesIdentifier &quot;{0}&quot; failed..
        /// </summary>
        public static string OpenExistentRepositoryFailedEvent {
            get {
                return ResourceManager.GetString("OpenExistentRepositoryFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start database.
        /// </summary>
        public static string OracleDatabaseStartFailedEvent {
            get {
                return ResourceManager.GetString("OracleDatabaseStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database has been started..
        /// </summary>
        public static string OracleDatabaseStartSucceededEvent {
            get {
                return ResourceManager.GetString("OracleDatabaseStartSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to stop database.
        /// </summary>
        public static string OracleDatabaseStopFailedEvent {
            get {
                return ResourceManager.GetString("OracleDatabaseStopFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database has been stopped..
        /// </summary>
        public static string OracleDatabaseStopSucceededEvent {
            get {
                return ResourceManager.GetString("OracleDatabaseStopSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enabling archive logging failed..
        /// </summary>
        public static string OracleEnableArchiveLogFailedEvent {
            get {
                return ResourceManager.GetString("OracleEnableArchiveLogFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfully enabled archive logging..
        /// </summary>
        public static string OracleEnableArchiveLogFinishedEvent {
            get {
                return ResourceManager.GetString("OracleEnableArchiveLogFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Enabling archive logging..
        /// </summary>
        public static string OracleEnableArchiveLogStartedEvent {
            get {
                return ResourceManager.GetString("OracleEnableArchiveLogStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oracle.
        /// </summary>
        public static string OracleGroup {
            get {
                return ResourceManager.GetString("OracleGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled integrity check of Oracle database &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string OracleIntegrityCheckCanceledEvent {
            get {
                return ResourceManager.GetString("OracleIntegrityCheckCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed integrity check of Oracle database &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string OracleIntegrityCheckFailedEvent {
            get {
                return ResourceManager.GetString("OracleIntegrityCheckFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Integrity check of Oracle database {0} on agent {1} has completed..
        /// </summary>
        public static string OracleIntegrityCheckFinishedEvent {
            get {
                return ResourceManager.GetString("OracleIntegrityCheckFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updated Oracle database integrity check for agent &apos;{0}&apos;..
        /// </summary>
        public static string OracleIntegrityCheckRequestUpdatedForAgentEvent {
            get {
                return ResourceManager.GetString("OracleIntegrityCheckRequestUpdatedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped integrity check of Oracle database &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string OracleIntegrityCheckSkippedForAgentEvent {
            get {
                return ResourceManager.GetString("OracleIntegrityCheckSkippedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started integrity check of Oracle database {0} on agent {1}..
        /// </summary>
        public static string OracleIntegrityCheckStartedEvent {
            get {
                return ResourceManager.GetString("OracleIntegrityCheckStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled Oracle database log file truncation for database &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string OracleLogTruncationCanceledEvent {
            get {
                return ResourceManager.GetString("OracleLogTruncationCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed Oracle database log file truncation for database &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string OracleLogTruncationFailedEvent {
            get {
                return ResourceManager.GetString("OracleLogTruncationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oracle database log file truncation for database {0} on agent {1} has completed..
        /// </summary>
        public static string OracleLogTruncationFinishedEvent {
            get {
                return ResourceManager.GetString("OracleLogTruncationFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updated Oracle database log truncation for agent &apos;{0}&apos;..
        /// </summary>
        public static string OracleLogTruncationRequestUpdatedForAgentEvent {
            get {
                return ResourceManager.GetString("OracleLogTruncationRequestUpdatedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped Oracle database log file truncation for database &quot;{0}&quot; on agent &quot;{1}&quot;..
        /// </summary>
        public static string OracleLogTruncationSkippedForAgentEvent {
            get {
                return ResourceManager.GetString("OracleLogTruncationSkippedForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oracle database log file truncation for database {0} on agent {1} has started..
        /// </summary>
        public static string OracleLogTruncationStartedEvent {
            get {
                return ResourceManager.GetString("OracleLogTruncationStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remount has failed.
        /// </summary>
        public static string OracleRemountJobFailedEvent {
            get {
                return ResourceManager.GetString("OracleRemountJobFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Databases have been remounted..
        /// </summary>
        public static string OracleRemountJobFinishedEvent {
            get {
                return ResourceManager.GetString("OracleRemountJobFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remounted databases.
        /// </summary>
        public static string OracleRemountJobStartedEvent {
            get {
                return ResourceManager.GetString("OracleRemountJobStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start Oracle service..
        /// </summary>
        public static string OracleServiceStartFailedEvent {
            get {
                return ResourceManager.GetString("OracleServiceStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfully started Oracle service..
        /// </summary>
        public static string OracleServiceStartSucceededEvent {
            get {
                return ResourceManager.GetString("OracleServiceStartSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to stop Oracle service..
        /// </summary>
        public static string OracleServiceStopFailedEvent {
            get {
                return ResourceManager.GetString("OracleServiceStopFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oracle service has successfully stopped..
        /// </summary>
        public static string OracleServiceStopSucceededEvent {
            get {
                return ResourceManager.GetString("OracleServiceStopSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outgoing agent replication.
        /// </summary>
        public static string OutgoingAgentReplicationEvent {
            get {
                return ResourceManager.GetString("OutgoingAgentReplicationEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled outgoing replication of agent &quot;{0}&quot;..
        /// </summary>
        public static string OutgoingReplicationCanceledEvent {
            get {
                return ResourceManager.GetString("OutgoingReplicationCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to outgoing replicate agent &quot;{0}&quot;..
        /// </summary>
        public static string OutgoingReplicationFailedEvent {
            get {
                return ResourceManager.GetString("OutgoingReplicationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Outgoing replication of agent &quot;{0}&quot; has finished..
        /// </summary>
        public static string OutgoingReplicationFinishedEvent {
            get {
                return ResourceManager.GetString("OutgoingReplicationFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started outgoing replication of agent &quot;{0}&quot;..
        /// </summary>
        public static string OutgoingReplicationStartedEvent {
            get {
                return ResourceManager.GetString("OutgoingReplicationStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Invalid data configuration detected in protection database. Check configuration file and protection database for invalid symbols..
        /// </summary>
        public static string OverlappedRecordsHaveBeenFoundEvent {
            get {
                return ResourceManager.GetString("OverlappedRecordsHaveBeenFoundEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Pairing.
        /// </summary>
        public static string PairingGroup {
            get {
                return ResourceManager.GetString("PairingGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Core Backup.
        /// </summary>
        public static string PersistCoreStateGroup {
            get {
                return ResourceManager.GetString("PersistCoreStateGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Persisting deduplication cache to the backup store has been completed..
        /// </summary>
        public static string PersistDedupeCacheCompletedEvent {
            get {
                return ResourceManager.GetString("PersistDedupeCacheCompletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to persist deduplication cache to the backup store..
        /// </summary>
        public static string PersistDedupeCacheFailedEvent {
            get {
                return ResourceManager.GetString("PersistDedupeCacheFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Persisting deduplication cache to the backup store has been started..
        /// </summary>
        public static string PersistDedupeCacheStartedEvent {
            get {
                return ResourceManager.GetString("PersistDedupeCacheStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Error on remote machine during PowerShell scripting..
        /// </summary>
        public static string PowerShellScriptingEvent {
            get {
                return ResourceManager.GetString("PowerShellScriptingEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PowerShell Scripting.
        /// </summary>
        public static string PowerShellScriptingGroup {
            get {
                return ResourceManager.GetString("PowerShellScriptingGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Agent converted to cluster node..
        /// </summary>
        public static string ProtectAgentConvertedToClusterNodeEvent {
            get {
                return ResourceManager.GetString("ProtectAgentConvertedToClusterNodeEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cluster added..
        /// </summary>
        public static string ProtectClusterCompletedEvent {
            get {
                return ResourceManager.GetString("ProtectClusterCompletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to add cluster..
        /// </summary>
        public static string ProtectClusterFailedEvent {
            get {
                return ResourceManager.GetString("ProtectClusterFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cluster node converted to individual agent..
        /// </summary>
        public static string ProtectClusterNodeConvertedToAgentEvent {
            get {
                return ResourceManager.GetString("ProtectClusterNodeConvertedToAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to add cluster node..
        /// </summary>
        public static string ProtectClusterNodeFailedEvent {
            get {
                return ResourceManager.GetString("ProtectClusterNodeFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection job.
        /// </summary>
        public static string ProtectionEvent {
            get {
                return ResourceManager.GetString("ProtectionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Protection.
        /// </summary>
        public static string ProtectionGroup {
            get {
                return ResourceManager.GetString("ProtectionGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Push Install cancelled.
        /// </summary>
        public static string PushInstallCancelledEvent {
            get {
                return ResourceManager.GetString("PushInstallCancelledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Cluster IP used: {0}..
        /// </summary>
        public static string PushInstallClusterIpEvent {
            get {
                return ResourceManager.GetString("PushInstallClusterIpEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to This machine already processed by th same job..
        /// </summary>
        public static string PushInstallDuplicateEvent {
            get {
                return ResourceManager.GetString("PushInstallDuplicateEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Push Install failed.
        /// </summary>
        public static string PushInstallFailedEvent {
            get {
                return ResourceManager.GetString("PushInstallFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Push Install.
        /// </summary>
        public static string PushInstallGroup {
            get {
                return ResourceManager.GetString("PushInstallGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to PushInstall started.
        /// </summary>
        public static string PushInstallStartedEvent {
            get {
                return ResourceManager.GetString("PushInstallStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Installed successfully..
        /// </summary>
        public static string PushInstallSucceededEvent {
            get {
                return ResourceManager.GetString("PushInstallSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Warning message received while performing push install: {0}..
        /// </summary>
        public static string PushInstallWarningMessageReceivedEvent {
            get {
                return ResourceManager.GetString("PushInstallWarningMessageReceivedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Qore Portal successfully contacted..
        /// </summary>
        public static string QorePortalContactedEvent {
            get {
                return ResourceManager.GetString("QorePortalContactedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to contact Qore Portal..
        /// </summary>
        public static string QorePortalContactedFailedEvent {
            get {
                return ResourceManager.GetString("QorePortalContactedFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deduplicated Object Store.
        /// </summary>
        public static string R3Group {
            get {
                return ResourceManager.GetString("R3Group", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Removed corrupted recovery points from store &apos;{0}&apos;: {1} recovery points..
        /// </summary>
        public static string R3RepositoryCorruptedRecoveryPointsEvent {
            get {
                return ResourceManager.GetString("R3RepositoryCorruptedRecoveryPointsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Deleted object store &apos;{0}&apos;.
        /// </summary>
        public static string R3RepositoryDeletedEvent {
            get {
                return ResourceManager.GetString("R3RepositoryDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Disconnected object store &apos;{0}&apos;. A possible cause is that store has been accidentally removed from configuration or store is corrupted and core needed to be restarted or reinstalled..
        /// </summary>
        public static string R3RepositoryDisconnectedEvent {
            get {
                return ResourceManager.GetString("R3RepositoryDisconnectedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to R3 Repository.
        /// </summary>
        public static string R3RepositoryGroup {
            get {
                return ResourceManager.GetString("R3RepositoryGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The volume containing backup store has low free space. Consider to decrease flush interval..
        /// </summary>
        public static string R3RepositoryLowDiskFreeSpaceEvent {
            get {
                return ResourceManager.GetString("R3RepositoryLowDiskFreeSpaceEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Opened existed object store &apos;{0}&apos;..
        /// </summary>
        public static string R3RepositoryOpenedEvent {
            get {
                return ResourceManager.GetString("R3RepositoryOpenedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Measured performance of backup store &lt;strong&gt;{0}&lt;/strong&gt;.
        ///hash calculations per second = &lt;strong&gt;{1}&lt;/strong&gt; (on {2} sectors),
        ///read operations per second = &lt;strong&gt;{3}&lt;/strong&gt; (on {4} blocks), read speed {5}KB/s,
        ///write operations per second = &lt;strong&gt;{6}&lt;/strong&gt; (on {7} blocks), write speed {8}KB/s.
        ///Test time - &lt;strong&gt;{9}&lt;/strong&gt; seconds. 
        /// </summary>
        public static string R3RepositoryPerformanceCheckDoneEvent {
            get {
                return ResourceManager.GetString("R3RepositoryPerformanceCheckDoneEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object store &apos;{0}&apos; settings were set..
        /// </summary>
        public static string R3RepositorySettingsChangedEvent {
            get {
                return ResourceManager.GetString("R3RepositorySettingsChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped R3 Cleaner. Probably, the store has been recently added to the core..
        /// </summary>
        public static string R3ServiceCleanerSkippedEvent {
            get {
                return ResourceManager.GetString("R3ServiceCleanerSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to R3 Service Deployment.
        /// </summary>
        public static string R3ServiceDeploymentGroup {
            get {
                return ResourceManager.GetString("R3ServiceDeploymentGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to R3 Service.
        /// </summary>
        public static string R3ServiceGroup {
            get {
                return ResourceManager.GetString("R3ServiceGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Increased task timeouts for Core StorageRetention jobs. Timeout was increased from &lt;b&gt;{0}&lt;/b&gt; min to &lt;b&gt;{1}&lt;/b&gt; min..
        /// </summary>
        public static string R3ServiceIncreaseCleanerTimeoutsEvent {
            get {
                return ResourceManager.GetString("R3ServiceIncreaseCleanerTimeoutsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to R3 Service Upgrade.
        /// </summary>
        public static string R3ServiceUpgradeGroup {
            get {
                return ResourceManager.GetString("R3ServiceUpgradeGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Canceled attachability check for recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; by &lt;enum value=&apos;Replay.Core.Agents.Core.Migration.Enumerations@AttachabilityResult.{1}&apos;/&gt;..
        /// </summary>
        public static string RecoveryPointAttachabilityCanceledEvent {
            get {
                return ResourceManager.GetString("RecoveryPointAttachabilityCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability check of recovery point using &lt;enum value=&apos;Replay.Core.Agents.Core.Migration.Enumerations@AttachabilityResult.{0}&apos;/&gt; result type..
        /// </summary>
        public static string RecoveryPointAttachabilityEvent {
            get {
                return ResourceManager.GetString("RecoveryPointAttachabilityEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability verification failed for recovery point &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt; of agent {1}..
        /// </summary>
        public static string RecoveryPointAttachabilityFailedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointAttachabilityFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability verification for recovery point completed using &lt;enum value=&apos;Replay.Core.Agents.Core.Migration.Enumerations@AttachabilityResult.{0}&apos;/&gt; result type..
        /// </summary>
        public static string RecoveryPointAttachabilityFinishedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointAttachabilityFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped attachability check of recovery point using &lt;enum value=&apos;Replay.Core.Agents.Core.Migration.Enumerations@AttachabilityResult.{0}&apos;/&gt; result type..
        /// </summary>
        public static string RecoveryPointAttachabilitySkippedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointAttachabilitySkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Attachability verification for recovery point started using &lt;enum value=&apos;Replay.Core.Agents.Core.Migration.Enumerations@AttachabilityResult.{0}&apos;/&gt; result type..
        /// </summary>
        public static string RecoveryPointAttachabilityStartedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointAttachabilityStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retention check failed..
        /// </summary>
        public static string RecoveryPointCheckFailedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointCheckFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Retention.
        /// </summary>
        public static string RecoveryPointCheckGroup {
            get {
                return ResourceManager.GetString("RecoveryPointCheckGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped retention check due to job is suspended..
        /// </summary>
        public static string RecoveryPointCheckSkippedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointCheckSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped attachability check of child recovery point based on parent &lt;span class=&apos;recoveryPointDate&apos;&gt;{0}&lt;/span&gt;..
        /// </summary>
        public static string RecoveryPointChildCheckSkippedEvent {
            get {
                return ResourceManager.GetString("RecoveryPointChildCheckSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery Point.
        /// </summary>
        public static string RecoveryPointGroup {
            get {
                return ResourceManager.GetString("RecoveryPointGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Requested metadata refresh on agent &quot;{0}&quot; by &lt;strong&gt;{1}&lt;/strong&gt;..
        /// </summary>
        public static string RefreshMetadataForcedEvent {
            get {
                return ResourceManager.GetString("RefreshMetadataForcedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Requested Oracle mountability update on agent &quot;{0}&quot; by &lt;strong&gt;{1}&lt;/strong&gt;..
        /// </summary>
        public static string RefreshOracleMetadataForcedEvent {
            get {
                return ResourceManager.GetString("RefreshOracleMetadataForcedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connections to all machines have been disconnected..
        /// </summary>
        public static string RemoteDisconnectAllEvent {
            get {
                return ResourceManager.GetString("RemoteDisconnectAllEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connections to all machines that use agent &quot;{0}&quot; have been disconnected, agent &quot;{1}&quot;..
        /// </summary>
        public static string RemoteDisconnectAllForAgentEvent {
            get {
                return ResourceManager.GetString("RemoteDisconnectAllForAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Connections to all machines have been disconnected, object store &quot;{0}&quot;..
        /// </summary>
        public static string RemoteDisconnectAllForRepositoryEvent {
            get {
                return ResourceManager.GetString("RemoteDisconnectAllForRepositoryEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote connection to %HOST% component was interrupted..
        /// </summary>
        public static string RemoteDisconnectEvent {
            get {
                return ResourceManager.GetString("RemoteDisconnectEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote master core event &lt;b&gt;{1}&lt;/b&gt;: core &lt;b&gt;{0}&lt;/b&gt; ({3}).
        ///Agent &lt;b&gt;{2}&lt;/b&gt;.
        ///Repository &lt;b&gt;{4}&lt;/b&gt;.
        ///{5}..
        /// </summary>
        public static string RemoteMasterCoreEvent {
            get {
                return ResourceManager.GetString("RemoteMasterCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote Mount.
        /// </summary>
        public static string RemoteMountGroup {
            get {
                return ResourceManager.GetString("RemoteMountGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote slave core event &lt;b&gt;{1}&lt;/b&gt;: core &lt;b&gt;{0}&lt;/b&gt; ({3}).
        ///Agent &lt;b&gt;{2}&lt;/b&gt;.
        ///Repository &lt;b&gt;{4}&lt;/b&gt;.
        ///{5}..
        /// </summary>
        public static string RemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("RemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remount.
        /// </summary>
        public static string RemountGroup {
            get {
                return ResourceManager.GetString("RemountGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication deleted by remote slave core..
        /// </summary>
        public static string ReplicationDeletedByRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationDeletedByRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication deleted from remote slave core..
        /// </summary>
        public static string ReplicationDeletedFromRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationDeletedFromRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Denying replication to available core &lt;b&gt;{0}&lt;/b&gt; due to old version to version &lt;b&gt;{1}&lt;/b&gt; on this core..
        /// </summary>
        public static string ReplicationDeniedDueToOldVersionSourceCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationDeniedDueToOldVersionSourceCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication disabled on agent &quot;{0}&quot;..
        /// </summary>
        public static string ReplicationDisabledOnAgentEvent {
            get {
                return ResourceManager.GetString("ReplicationDisabledOnAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All replication disabled..
        /// </summary>
        public static string ReplicationDisabledOnCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationDisabledOnCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication enabled on agent &quot;{0}&quot;..
        /// </summary>
        public static string ReplicationEnabledOnAgentEvent {
            get {
                return ResourceManager.GetString("ReplicationEnabledOnAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All replication enabled..
        /// </summary>
        public static string ReplicationEnabledOnCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationEnabledOnCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replicating the agent &quot;{0}&quot; to the remote slave core &lt;b&gt;{1}&lt;/b&gt;..
        /// </summary>
        public static string ReplicationEvent {
            get {
                return ResourceManager.GetString("ReplicationEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication.
        /// </summary>
        public static string ReplicationGroup {
            get {
                return ResourceManager.GetString("ReplicationGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication for some subscriptions was limited..
        /// </summary>
        public static string ReplicationLimitedOnCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationLimitedOnCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to check if maximum transfer data size is reached for agent &quot;{0}&quot;..
        /// </summary>
        public static string ReplicationMaxTransferDataSizeCheckFailedOnAgentEvent {
            get {
                return ResourceManager.GetString("ReplicationMaxTransferDataSizeCheckFailedOnAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication subscription on slave was paused by master..
        /// </summary>
        public static string ReplicationPausedByRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationPausedByRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication paused on agent &quot;{0}&quot;..
        /// </summary>
        public static string ReplicationPausedOnAgentEvent {
            get {
                return ResourceManager.GetString("ReplicationPausedOnAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication paused..
        /// </summary>
        public static string ReplicationPausedOnCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationPausedOnCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Requesting remote slave core &lt;b&gt;{0}&lt;/b&gt; to approve replication of agent &quot;{1}&quot; to this core..
        /// </summary>
        public static string ReplicationRequestDeniedByRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationRequestDeniedByRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Requesting remote slave core &lt;b&gt;{0}&lt;/b&gt; to approve replication of agent &quot;{1}&quot; to this core..
        /// </summary>
        public static string ReplicationRequestGrantedByRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationRequestGrantedByRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Requesting remote slave core &lt;b&gt;{0}&lt;/b&gt; to approve replication of agent &quot;{1}&quot; to this core..
        /// </summary>
        public static string ReplicationRequestIgnoredByRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationRequestIgnoredByRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote master core &lt;b&gt;{0}&lt;/b&gt; requests this core to replicate agent &quot;{1}&quot; to this remote slave core..
        /// </summary>
        public static string ReplicationRequestIgnoredByThisCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationRequestIgnoredByThisCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Received replication request from remote master core &lt;b&gt;{0}&lt;/b&gt; for agent &quot;{1}&quot;..
        /// </summary>
        public static string ReplicationRequestReceivedFromRemoteMasterCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationRequestReceivedFromRemoteMasterCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sent request of replication to remote slave core &lt;b&gt;{0}&lt;/b&gt; to approve replication of agent &quot;{1}&quot; to this core..
        /// </summary>
        public static string ReplicationRequestSentToRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationRequestSentToRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication subscription is resumed by master..
        /// </summary>
        public static string ReplicationResumedByRemoteSlaveCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationResumedByRemoteSlaveCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication on agent &quot;{0}&quot; is resumed..
        /// </summary>
        public static string ReplicationResumedOnAgentEvent {
            get {
                return ResourceManager.GetString("ReplicationResumedOnAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Replication is resumed..
        /// </summary>
        public static string ReplicationResumedOnCoreEvent {
            get {
                return ResourceManager.GetString("ReplicationResumedOnCoreEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote slave core &lt;b&gt;{0}&lt;/b&gt; became offline in &lt;b&gt;{1}&lt;/b&gt; minutes since last communication. Number of replication subscriptions &lt;b&gt;{2}&lt;/b&gt; (&lt;b&gt;{3}&lt;/b&gt; active)..
        /// </summary>
        public static string ReplicationSlaveBecameOfflineEvent {
            get {
                return ResourceManager.GetString("ReplicationSlaveBecameOfflineEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Remote slave core &lt;b&gt;{0}&lt;/b&gt; is online. Number of replication subscriptions &lt;b&gt;{1}&lt;/b&gt; (&lt;b&gt;{2}&lt;/b&gt; active)..
        /// </summary>
        public static string ReplicationSlaveBecameOnlineEvent {
            get {
                return ResourceManager.GetString("ReplicationSlaveBecameOnlineEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Reachability between this core and slave core &lt;b&gt;{0}&lt;/b&gt; changed from &lt;enum value=&quot;{1}@ReachabilityState&quot;/&gt; to &lt;enum value=&quot;{2}@ReachabilityState&quot;/&gt;. Transmission Control Protocol (TCP) address &lt;b&gt;{3}&lt;/b&gt;..
        /// </summary>
        public static string ReplicationSlaveIsReachableChangedEvent {
            get {
                return ResourceManager.GetString("ReplicationSlaveIsReachableChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to generate report..
        /// </summary>
        public static string ReportGenerationFailedEvent {
            get {
                return ResourceManager.GetString("ReportGenerationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Report was successfully generated and ready to view and save..
        /// </summary>
        public static string ReportGenerationSucceededEvent {
            get {
                return ResourceManager.GetString("ReportGenerationSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Updated cache settings of object store &apos;{0}&apos;..
        /// </summary>
        public static string RepositoryCacheParametersSetEvent {
            get {
                return ResourceManager.GetString("RepositoryCacheParametersSetEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Checksum error on object store &apos;{0}&apos;, data file &apos;{1}&apos;, target id &lt;{2}&gt;..
        /// </summary>
        public static string RepositoryChecksumErrorEvent {
            get {
                return ResourceManager.GetString("RepositoryChecksumErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object Store.
        /// </summary>
        public static string RepositoryCommonGroup {
            get {
                return ResourceManager.GetString("RepositoryCommonGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object store &apos;{0}&apos; was assigned additional backup volumes..
        /// </summary>
        public static string RepositoryConfigurationAddedStorageLocationEvent {
            get {
                return ResourceManager.GetString("RepositoryConfigurationAddedStorageLocationEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Settings of object store &apos;{0}&apos; have been changed..
        /// </summary>
        public static string RepositoryConfigurationSettingsChangedEvent {
            get {
                return ResourceManager.GetString("RepositoryConfigurationSettingsChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Created object store &apos;{0}&apos;..
        /// </summary>
        public static string RepositoryCreatedEvent {
            get {
                return ResourceManager.GetString("RepositoryCreatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started creating deduplication file of backup store &apos;{0}&apos;..
        /// </summary>
        public static string RepositoryCreatingStartedEvent {
            get {
                return ResourceManager.GetString("RepositoryCreatingStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File error on object store &apos;{0}&apos;, data file &apos;{1}&apos;, target id &lt;{2}&gt;..
        /// </summary>
        public static string RepositoryDeleteEvent {
            get {
                return ResourceManager.GetString("RepositoryDeleteEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Store Error.
        /// </summary>
        public static string RepositoryErrorEvent {
            get {
                return ResourceManager.GetString("RepositoryErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object Store.
        /// </summary>
        public static string RepositoryEvent {
            get {
                return ResourceManager.GetString("RepositoryEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File error on object store &apos;{0}&apos;, data file &apos;{1}&apos;, target id &lt;{2}&gt;..
        /// </summary>
        public static string RepositoryFileDeleteErrorEvent {
            get {
                return ResourceManager.GetString("RepositoryFileDeleteErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to File Specification on object store &apos;{0}&apos; changed, new file specification &apos;{1}&apos;, new block size in kilo bytes {2}..
        /// </summary>
        public static string RepositoryFileSpecificationChangedEvent {
            get {
                return ResourceManager.GetString("RepositoryFileSpecificationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume &apos;{0}&apos; holding backup store &apos;{1}&apos; is fixed size..
        /// </summary>
        public static string RepositoryFixedVolumeEvent {
            get {
                return ResourceManager.GetString("RepositoryFixedVolumeEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Frozen status of object store &apos;{0}&apos; changed..
        /// </summary>
        public static string RepositoryFrozenStatusChangedEvent {
            get {
                return ResourceManager.GetString("RepositoryFrozenStatusChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object Store Full.
        /// </summary>
        public static string RepositoryFullEvent {
            get {
                return ResourceManager.GetString("RepositoryFullEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Free Space on object store &apos;{0}&apos;, amount of largest data file &apos;{1}&apos; is {2}% smaller than defined free space {3}%..
        /// </summary>
        public static string RepositoryFullWarningEvent {
            get {
                return ResourceManager.GetString("RepositoryFullWarningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Integrity error on object store &apos;{0}&apos;, data file &apos;{1}&apos;, target id &lt;{2}&gt;..
        /// </summary>
        public static string RepositoryIntegrityErrorEvent {
            get {
                return ResourceManager.GetString("RepositoryIntegrityErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Optimizing store &lt;b&gt;{0}&lt;/b&gt; was cancelled..
        /// </summary>
        public static string RepositoryOptimizationCanceledEvent {
            get {
                return ResourceManager.GetString("RepositoryOptimizationCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Optimizing store &lt;b&gt;{0}&lt;/b&gt; failed..
        /// </summary>
        public static string RepositoryOptimizationFailedEvent {
            get {
                return ResourceManager.GetString("RepositoryOptimizationFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Optimizing store &lt;b&gt;{0}&lt;/b&gt; started..
        /// </summary>
        public static string RepositoryOptimizationStartedEvent {
            get {
                return ResourceManager.GetString("RepositoryOptimizationStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Optimizing store &lt;b&gt;{0}&lt;/b&gt; has completed..
        /// </summary>
        public static string RepositoryOptimizationSucceededEvent {
            get {
                return ResourceManager.GetString("RepositoryOptimizationSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Object store &apos;{0}&apos; statistics check time has been changed..
        /// </summary>
        public static string RepositoryServiceConfigurationChangedEvent {
            get {
                return ResourceManager.GetString("RepositoryServiceConfigurationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Store status changed..
        /// </summary>
        public static string RepositoryStatusChangedEvent {
            get {
                return ResourceManager.GetString("RepositoryStatusChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The volume holding backup store is unavailable. Backup store &lt;strong&gt;{0}&lt;/strong&gt; disconnected..
        /// </summary>
        public static string RepositoryUnavailableEvent {
            get {
                return ResourceManager.GetString("RepositoryUnavailableEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Version deletion failure on object store {0}, data file {1}, target id &lt;{2}&gt;..
        /// </summary>
        public static string RepositoryVersionDeleteErrorEvent {
            get {
                return ResourceManager.GetString("RepositoryVersionDeleteErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restore.
        /// </summary>
        public static string RestoreGroup {
            get {
                return ResourceManager.GetString("RestoreGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Retention policy for recovery points and object store changed..
        /// </summary>
        public static string RetentionPolicyChangedEvent {
            get {
                return ResourceManager.GetString("RetentionPolicyChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll back has been cancelled..
        /// </summary>
        public static string RollbackCancelledEvent {
            get {
                return ResourceManager.GetString("RollbackCancelledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back to Recovery Point.
        /// </summary>
        public static string RollbackEvent {
            get {
                return ResourceManager.GetString("RollbackEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back has failed..
        /// </summary>
        public static string RollbackFailedEvent {
            get {
                return ResourceManager.GetString("RollbackFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back has completed..
        /// </summary>
        public static string RollbackFinishedEvent {
            get {
                return ResourceManager.GetString("RollbackFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Rollback.
        /// </summary>
        public static string RollbackGroup {
            get {
                return ResourceManager.GetString("RollbackGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back has been started..
        /// </summary>
        public static string RollbackStartedEvent {
            get {
                return ResourceManager.GetString("RollbackStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back to Recovery Instance was cancelled..
        /// </summary>
        public static string RollbackToRecoveryInstanceCancelledEvent {
            get {
                return ResourceManager.GetString("RollbackToRecoveryInstanceCancelledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back to Recovery Instance has failed..
        /// </summary>
        public static string RollbackToRecoveryInstanceFailedEvent {
            get {
                return ResourceManager.GetString("RollbackToRecoveryInstanceFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back to Recovery Instance has completed..
        /// </summary>
        public static string RollbackToRecoveryInstanceFinishedEvent {
            get {
                return ResourceManager.GetString("RollbackToRecoveryInstanceFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Roll Back to Recovery Instance was started..
        /// </summary>
        public static string RollbackToRecoveryInstanceStartedEvent {
            get {
                return ResourceManager.GetString("RollbackToRecoveryInstanceStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery Point Merge.
        /// </summary>
        public static string RollupGroup {
            get {
                return ResourceManager.GetString("RollupGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Recovery points merging failed..
        /// </summary>
        public static string RollupJobFailedEvent {
            get {
                return ResourceManager.GetString("RollupJobFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Started to merge recovery points..
        /// </summary>
        public static string RollupJobStartedEvent {
            get {
                return ResourceManager.GetString("RollupJobStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping Recovery Points Merge on agent due to unreplicated recovery points..
        /// </summary>
        public static string RollupSkippedDueToNotReplicatedRecoveryPointsEvent {
            get {
                return ResourceManager.GetString("RollupSkippedDueToNotReplicatedRecoveryPointsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping Recovery Points Merge job for agent {0} because recovery points are in outstanding Seed Drive transfers..
        /// </summary>
        public static string RollupSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent {
            get {
                return ResourceManager.GetString("RollupSkippedDueToRecoveryPointsInOutstandingSeedDriveEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping Recovery Points Merge job for agent {0} because recovery points were replicated with old mode..
        /// </summary>
        public static string RollupSkippedOldReplicationModeEvent {
            get {
                return ResourceManager.GetString("RollupSkippedOldReplicationModeEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled archives added..
        /// </summary>
        public static string ScheduledArchivesAddedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesAddedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled archives changed..
        /// </summary>
        public static string ScheduledArchivesChangedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled archives deleted..
        /// </summary>
        public static string ScheduledArchivesDeletedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled archive job was forced on agent &quot;{0}&quot; by &lt;strong&gt;{1}&lt;/strong&gt; over agent auto archive schedule..
        /// </summary>
        public static string ScheduledArchivesForcedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesForcedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled Archives.
        /// </summary>
        public static string ScheduledArchivesGroup {
            get {
                return ResourceManager.GetString("ScheduledArchivesGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to All Scheduled archives for agent &quot;{0}&quot; was paused due to manual archive job..
        /// </summary>
        public static string ScheduledArchivesPausedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesPausedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled archive jobs for agent &quot;{0}&quot; were restored..
        /// </summary>
        public static string ScheduledArchivesResumedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesResumedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled backup started for agent &quot;{0}&quot;..
        /// </summary>
        public static string ScheduledArchivesStartedEvent {
            get {
                return ResourceManager.GetString("ScheduledArchivesStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run scheduled backup..
        /// </summary>
        public static string ScheduledBackupStartFailedEvent {
            get {
                return ResourceManager.GetString("ScheduledBackupStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped the nightly aggregation operations because there is no backups over the past 24 hours..
        /// </summary>
        public static string ScheduledBackupStartSkippedEvent {
            get {
                return ResourceManager.GetString("ScheduledBackupStartSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to run persisting core state in scheduled mode..
        /// </summary>
        public static string ScheduledPersistCoreStateStartFailedEvent {
            get {
                return ResourceManager.GetString("ScheduledPersistCoreStateStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled replication changed..
        /// </summary>
        public static string ScheduledReplicationChangedEvent {
            get {
                return ResourceManager.GetString("ScheduledReplicationChangedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer of data for agent was put in queue because another agent is transferring data at the moment..
        /// </summary>
        public static string ScheduledTransferPutInQueueEvent {
            get {
                return ResourceManager.GetString("ScheduledTransferPutInQueueEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Scheduled backup for agent &quot;{0}&quot; was skipped due to scheduling is paused..
        /// </summary>
        public static string ScheduledTransferSkipByPauseEvent {
            get {
                return ResourceManager.GetString("ScheduledTransferSkipByPauseEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Security.
        /// </summary>
        public static string SecurityGroup {
            get {
                return ResourceManager.GetString("SecurityGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer to Seed Drive was abandoned..
        /// </summary>
        public static string SeedDriveAbandonedEvent {
            get {
                return ResourceManager.GetString("SeedDriveAbandonedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Seeding not supported because agent is not replicated..
        /// </summary>
        public static string SeedDriveAgentIsNotReplicatedEvent {
            get {
                return ResourceManager.GetString("SeedDriveAgentIsNotReplicatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Seeding skipped because some requested alive agents don&apos;t have any recovery points..
        /// </summary>
        public static string SeedDriveAgentsWithoutRecoveryPointsEvent {
            get {
                return ResourceManager.GetString("SeedDriveAgentsWithoutRecoveryPointsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Seed Drive.
        /// </summary>
        public static string SeedDriveGroup {
            get {
                return ResourceManager.GetString("SeedDriveGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Applications Server Logs.
        /// </summary>
        public static string ServerLogsGroup {
            get {
                return ResourceManager.GetString("ServerLogsGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Exchange application support settings were changed.  Backup methods &lt;enum value=&apos;Replay.Core.Agents.Core.Settings.Enum@ExchangeBackupMethod.{1}&apos;/&gt;, truncations methods &lt;enum value=&apos;Replay.Core.Agents.Core.Settings.Enum@ExchangeTruncateMethod.{4}&apos;/&gt; machine &lt;strong&gt;{0}&lt;/strong&gt;..
        /// </summary>
        public static string SetAgentExchangeServerSettingsEvent {
            get {
                return ResourceManager.GetString("SetAgentExchangeServerSettingsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oracle integrity check settings were changed for machine &lt;strong&gt;{0}&lt;/strong&gt;. Database &lt;strong&gt;{1}&lt;/strong&gt;, &lt;enum value=&apos;Replay.Core.Interfaces.Common@OracleIntegrityCheckType.{2}&apos;/&gt;, Schedule &lt;strong&gt;{3}&lt;/strong&gt;.
        ///Verification options &lt;strong&gt;{4}&lt;/strong&gt;, structure options &lt;strong&gt;{5}&lt;/strong&gt;..
        /// </summary>
        public static string SetAgentOracleIntegrityCheckSettingsEvent {
            get {
                return ResourceManager.GetString("SetAgentOracleIntegrityCheckSettingsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Oracle log truncation settings were changed for machine &lt;strong&gt;{0}&lt;/strong&gt;. Database &lt;strong&gt;{1}&lt;/strong&gt;, Schedule &lt;strong&gt;{2}&lt;/strong&gt;, Truncated online redo log file(s) &lt;strong&gt;{3}&lt;/strong&gt;, RMAN archive log deletion mode &lt;strong&gt;{4}&lt;/strong&gt;, Archive log files(s) step &lt;strong&gt;{5}&lt;/strong&gt;, Platform specific options &lt;strong&gt;{6}&lt;/strong&gt;, Truncation options &lt;strong&gt;{7}&lt;/strong&gt;..
        /// </summary>
        public static string SetAgentOracleLogTruncationSettingsEvent {
            get {
                return ResourceManager.GetString("SetAgentOracleLogTruncationSettingsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to protect smb server endpoint..
        /// </summary>
        public static string SmbServerAgentProtectionFailedEvent {
            get {
                return ResourceManager.GetString("SmbServerAgentProtectionFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to remove smb server endpoint..
        /// </summary>
        public static string SmbServerAgentRemovingFromProtectionFailedEvent {
            get {
                return ResourceManager.GetString("SmbServerAgentRemovingFromProtectionFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Snapshot.
        /// </summary>
        public static string SnapshotEvent {
            get {
                return ResourceManager.GetString("SnapshotEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Temporary Recovery Point.
        /// </summary>
        public static string SnapshotGroup {
            get {
                return ResourceManager.GetString("SnapshotGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped Virtual Standby Work Offline.
        /// </summary>
        public static string SnapshotsConsolidationSkippedEvent {
            get {
                return ResourceManager.GetString("SnapshotsConsolidationSkippedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL Server.
        /// </summary>
        public static string SqlGroup {
            get {
                return ResourceManager.GetString("SqlGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Database remounted..
        /// </summary>
        public static string SqlRemountEvent {
            get {
                return ResourceManager.GetString("SqlRemountEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL Server.
        /// </summary>
        public static string SqlServerEvent {
            get {
                return ResourceManager.GetString("SqlServerEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start all databases attached to SQL server.
        /// </summary>
        public static string SqlServerStartBackFailedEvent {
            get {
                return ResourceManager.GetString("SqlServerStartBackFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfully started all databases attached to SQL server.
        /// </summary>
        public static string SqlServerStartBackSucceededEvent {
            get {
                return ResourceManager.GetString("SqlServerStartBackSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to start SQL server..
        /// </summary>
        public static string SqlServerStartFailedEvent {
            get {
                return ResourceManager.GetString("SqlServerStartFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server has successfully started..
        /// </summary>
        public static string SqlServerStartSucceededEvent {
            get {
                return ResourceManager.GetString("SqlServerStartSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to stop SQL server.
        /// </summary>
        public static string SqlServerStopFailedEvent {
            get {
                return ResourceManager.GetString("SqlServerStopFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to SQL server has successfully stopped.
        /// </summary>
        public static string SqlServerStopSucceededEvent {
            get {
                return ResourceManager.GetString("SqlServerStopSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storage hardware error event..
        /// </summary>
        public static string StorageHardwareErrorEvent {
            get {
                return ResourceManager.GetString("StorageHardwareErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storage hardware error information..
        /// </summary>
        public static string StorageHardwareInfoEvent {
            get {
                return ResourceManager.GetString("StorageHardwareInfoEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Storage hardware warning event..
        /// </summary>
        public static string StorageHardwareWarningEvent {
            get {
                return ResourceManager.GetString("StorageHardwareWarningEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to take over database back from the Full agent..
        /// </summary>
        public static string TakeOfflineBackFailedEvent {
            get {
                return ResourceManager.GetString("TakeOfflineBackFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sucessfully took over database back from the Full agent..
        /// </summary>
        public static string TakeOfflineBackSucceededEvent {
            get {
                return ResourceManager.GetString("TakeOfflineBackSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to take over database from the Full agent..
        /// </summary>
        public static string TakeOfflineFailedEvent {
            get {
                return ResourceManager.GetString("TakeOfflineFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Sucessfully took over database from the Full agent..
        /// </summary>
        public static string TakeOfflineSucceededEvent {
            get {
                return ResourceManager.GetString("TakeOfflineSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Taking VSS snapshot for &lt;strong&gt;{0}&lt;/strong&gt; machine...
        /// </summary>
        public static string TakingVssSnapshotEvent {
            get {
                return ResourceManager.GetString("TakingVssSnapshotEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to max backup store capacity (volume imagesIdentifier) reached..
        /// </summary>
        public static string TransferBlockedDueToMaxRepositoryCapacityReachedEvent {
            get {
                return ResourceManager.GetString("TransferBlockedDueToMaxRepositoryCapacityReachedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to virtual machine only license restriction..
        /// </summary>
        public static string TransferBlockedDueToVMOnlyLicenseRestrictionEvent {
            get {
                return ResourceManager.GetString("TransferBlockedDueToVMOnlyLicenseRestrictionEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to license capacity limit was exceeded..
        /// </summary>
        public static string TransferBlockedViaCapacityLimitExceededEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaCapacityLimitExceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to grace period was expired..
        /// </summary>
        public static string TransferBlockedViaGraceExpiredEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaGraceExpiredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to license key was expired..
        /// </summary>
        public static string TransferBlockedViaKeyExpiredEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaKeyExpiredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to license key was invalid..
        /// </summary>
        public static string TransferBlockedViaKeyInvalidEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaKeyInvalidEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to host license was blocked. Please assign licenses again..
        /// </summary>
        public static string TransferBlockedViaLicenseBlockedByGarneNorEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaLicenseBlockedByGarneNorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to license was blocked..
        /// </summary>
        public static string TransferBlockedViaLicenseBlockedEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaLicenseBlockedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to license was expired..
        /// </summary>
        public static string TransferBlockedViaLicenseExpiredEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaLicenseExpiredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to license was disabled..
        /// </summary>
        public static string TransferBlockedViaLicenseInactiveEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaLicenseInactiveEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was blocked due to trial was expired..
        /// </summary>
        public static string TransferBlockedViaTrialExpiredEvent {
            get {
                return ResourceManager.GetString("TransferBlockedViaTrialExpiredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data transfer was canceled..
        /// </summary>
        public static string TransferCanceledEvent {
            get {
                return ResourceManager.GetString("TransferCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Encryption not supported: both source and destination must be newer version..
        /// </summary>
        public static string TransferEncryptionNotSupportedEvent {
            get {
                return ResourceManager.GetString("TransferEncryptionNotSupportedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data Transferring.
        /// </summary>
        public static string TransferEvent {
            get {
                return ResourceManager.GetString("TransferEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer failed..
        /// </summary>
        public static string TransferFailedEvent {
            get {
                return ResourceManager.GetString("TransferFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer has completed..
        /// </summary>
        public static string TransferFinishedEvent {
            get {
                return ResourceManager.GetString("TransferFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Only part of volume groups will be backed up, others will be marked as not full..
        /// </summary>
        public static string TransferForNotFullVolumeGroupsEvent {
            get {
                return ResourceManager.GetString("TransferForNotFullVolumeGroupsEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfers.
        /// </summary>
        public static string TransferGroup {
            get {
                return ResourceManager.GetString("TransferGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer partially failed..
        /// </summary>
        public static string TransferPartiallyFailedEvent {
            get {
                return ResourceManager.GetString("TransferPartiallyFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was put in queue..
        /// </summary>
        public static string TransferPutInQueueEvent {
            get {
                return ResourceManager.GetString("TransferPutInQueueEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped data transfer because agent was Offline..
        /// </summary>
        public static string TransferSkippedAgentOfflineEvent {
            get {
                return ResourceManager.GetString("TransferSkippedAgentOfflineEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped data transfer because agent is found unauthorized..
        /// </summary>
        public static string TransferSkippedAgentUnauthorizedEvent {
            get {
                return ResourceManager.GetString("TransferSkippedAgentUnauthorizedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped data transfer because agent license limit was reached. Machine &lt;strong&gt;{0}&lt;/strong&gt;..
        /// </summary>
        public static string TransferSkippedLicenseLimitReachedEvent {
            get {
                return ResourceManager.GetString("TransferSkippedLicenseLimitReachedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped data transfer because no agents in group has metadata..
        /// </summary>
        public static string TransferSkippedNoAgentHasNoMetadataEvent {
            get {
                return ResourceManager.GetString("TransferSkippedNoAgentHasNoMetadataEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped data transfer due to protection group is missed..
        /// </summary>
        public static string TransferSkippedProtectionGroupMissedEvent {
            get {
                return ResourceManager.GetString("TransferSkippedProtectionGroupMissedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping data transfer for agent &quot;{0}&quot; because backup store is unreachable (UNREACHABLE status)..
        /// </summary>
        public static string TransferSkippedRepositoryUnreachableEvent {
            get {
                return ResourceManager.GetString("TransferSkippedRepositoryUnreachableEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipping data transfer for agent &quot;{0}&quot; with unsupported version {1}..
        /// </summary>
        public static string TransferSkippedUnsupportedAgentEvent {
            get {
                return ResourceManager.GetString("TransferSkippedUnsupportedAgentEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Data transfer has started..
        /// </summary>
        public static string TransferStartedEvent {
            get {
                return ResourceManager.GetString("TransferStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Aborting the task of backup because host and (or) cluster have unreachable volumes (hard disk). Please refer to the list of missing volumes in the details of the event..
        /// </summary>
        public static string TransferUnreachableVolumesEvent {
            get {
                return ResourceManager.GetString("TransferUnreachableVolumesEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was deactivated.
        /// </summary>
        public static string TransferWasDeactivatedEvent {
            get {
                return ResourceManager.GetString("TransferWasDeactivatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Skipped backup because backup for same agent is enqueued or in progress state..
        /// </summary>
        public static string TransferWasIgnoredRelevantTransferIsExistEvent {
            get {
                return ResourceManager.GetString("TransferWasIgnoredRelevantTransferIsExistEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer was promoted in place of another transfer..
        /// </summary>
        public static string TransferWasPromotedEvent {
            get {
                return ResourceManager.GetString("TransferWasPromotedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to General unknown error..
        /// </summary>
        public static string UnspecifiedRemountErrorEvent {
            get {
                return ResourceManager.GetString("UnspecifiedRemountErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update canceled..
        /// </summary>
        public static string UpdateCanceledEvent {
            get {
                return ResourceManager.GetString("UpdateCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update failed..
        /// </summary>
        public static string UpdateFailedEvent {
            get {
                return ResourceManager.GetString("UpdateFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to The update package has been downloaded and checked successfully..
        /// </summary>
        public static string UpdateFinishedEvent {
            get {
                return ResourceManager.GetString("UpdateFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Update available..
        /// </summary>
        public static string UpdateFoundEvent {
            get {
                return ResourceManager.GetString("UpdateFoundEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Restarting core service.
        /// </summary>
        public static string UpdateRestartingCoreServiceEvent {
            get {
                return ResourceManager.GetString("UpdateRestartingCoreServiceEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Downloading of Application package from update server is started..
        /// </summary>
        public static string UpdateStartedEvent {
            get {
                return ResourceManager.GetString("UpdateStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Virtual Standby event; machine &lt;b&gt;{0}&lt;/b&gt;..
        /// </summary>
        public static string VirtualStandbyTargetNetworkAdapterCreatedEvent {
            get {
                return ResourceManager.GetString("VirtualStandbyTargetNetworkAdapterCreatedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Virtual Standby event; machine &lt;b&gt;{0}&lt;/b&gt;, demand state: &lt;b&gt;{1}&lt;/b&gt;..
        /// </summary>
        public static string VirtualStandbyTargetStatusChangeRequestedEvent {
            get {
                return ResourceManager.GetString("VirtualStandbyTargetStatusChangeRequestedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VMWare proxy service has been restarted.
        /// </summary>
        public static string VmwareProxyServiceRestartedEvent {
            get {
                return ResourceManager.GetString("VmwareProxyServiceRestartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VMWare proxy service has been started..
        /// </summary>
        public static string VmwareProxyServiceStartedEvent {
            get {
                return ResourceManager.GetString("VmwareProxyServiceStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VMWare proxy service has been stopped..
        /// </summary>
        public static string VmwareProxyServiceStoppedEvent {
            get {
                return ResourceManager.GetString("VmwareProxyServiceStoppedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume files and Emphasis files are not synchronized!.
        /// </summary>
        public static string VolumeFilesNotSynchronizedEvent {
            get {
                return ResourceManager.GetString("VolumeFilesNotSynchronizedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume Images.
        /// </summary>
        public static string VolumeImagesGroup {
            get {
                return ResourceManager.GetString("VolumeImagesGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Failed to load volume encryption passphrase..
        /// </summary>
        public static string VolumeImagesLoadFailedEvent {
            get {
                return ResourceManager.GetString("VolumeImagesLoadFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume encryption volumeImagesIdentifier &quot;{0}&quot; has been locked..
        /// </summary>
        public static string VolumeImagesLockedEvent {
            get {
                return ResourceManager.GetString("VolumeImagesLockedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume encryption volumeImagesIdentifier &quot;{0}&quot; has been unlocked..
        /// </summary>
        public static string VolumeImagesUnlockedEvent {
            get {
                return ResourceManager.GetString("VolumeImagesUnlockedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer of &lt;enum value=&apos;Replay.Core.Interfaces.Common@VolumeTransferType.{3}&apos;/&gt; cancelled. Upgrade resources are: &lt;ul&gt;{1}&lt;/ul&gt; It may cause data inconsistency..
        /// </summary>
        public static string VolumeTransferCanceledEvent {
            get {
                return ResourceManager.GetString("VolumeTransferCanceledEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Volume Transfer.
        /// </summary>
        public static string VolumeTransferEvent {
            get {
                return ResourceManager.GetString("VolumeTransferEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Transfer of data to Replay Backup Store failed, upgrade resources are &lt;ul&gt;{0}&lt;/ul&gt; It may cause data inconsistency..
        /// </summary>
        public static string VolumeTransferFailedEvent {
            get {
                return ResourceManager.GetString("VolumeTransferFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Successfully transferred data to Replay Backup Store..
        /// </summary>
        public static string VolumeTransferFinishedEvent {
            get {
                return ResourceManager.GetString("VolumeTransferFinishedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Starting Transfer for agent &apos;{0}&apos;..
        /// </summary>
        public static string VolumeTransferStartedEvent {
            get {
                return ResourceManager.GetString("VolumeTransferStartedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VMware.
        /// </summary>
        public static string VSphereGroup {
            get {
                return ResourceManager.GetString("VSphereGroup", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Configured VMware transport method mismatch execution method, data will be transferred using fallback method..
        /// </summary>
        public static string VSphereTransportMethodMismatchEvent {
            get {
                return ResourceManager.GetString("VSphereTransportMethodMismatchEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VSS snapshot for &lt;strong&gt;{0}&lt;/strong&gt; machine has slow or anomalously execution..
        /// </summary>
        public static string VssSnapshotHasExcludedWritersEvent {
            get {
                return ResourceManager.GetString("VssSnapshotHasExcludedWritersEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VSS snapshot for machine &lt;strong&gt;{0}&lt;/strong&gt; failed with error - {1}.
        ///Additional information - &lt;strong&gt;{2}&lt;/strong&gt;.
        /// </summary>
        public static string VssSnapshotOtherErrorEvent {
            get {
                return ResourceManager.GetString("VssSnapshotOtherErrorEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VSS snapshot for &lt;strong&gt;{0}&lt;/strong&gt; machine has successfully completed.
        ///Additional information - &lt;strong&gt;{1}&lt;/strong&gt;.
        /// </summary>
        public static string VssSnapshotSucceededEvent {
            get {
                return ResourceManager.GetString("VssSnapshotSucceededEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to VSS snapshot for machine &lt;strong&gt;{0}&lt;/strong&gt; failed..
        /// </summary>
        public static string VssSnapshotWriterFailedEvent {
            get {
                return ResourceManager.GetString("VssSnapshotWriterFailedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Business Class Tool configured backup policy successfully..
        /// </summary>
        public static string WindowsBackupPolicyConfiguredEvent {
            get {
                return ResourceManager.GetString("WindowsBackupPolicyConfiguredEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to Class Tool&apos;s backup policy successfully deleted..
        /// </summary>
        public static string WindowsBackupPolicyDeletedEvent {
            get {
                return ResourceManager.GetString("WindowsBackupPolicyDeletedEvent", resourceCulture);
            }
        }

        /// <summary>
        ///   Looks up a localized string similar to BMR USB creation does not support Windows Pe, please repair the your vmware tools..
        /// </summary>
        public static string WinPeNotFullySupportedEvent {
            get {
                return ResourceManager.GetString("WinPeNotFullySupportedEvent", resourceCulture);
            }
        }
    }
}
