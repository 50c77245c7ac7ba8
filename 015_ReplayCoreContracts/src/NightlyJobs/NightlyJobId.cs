/*
 * Numbers the nightly jobs the Core can run and gives each a resource key for its localized
 * display name; one member is kept only as obsolete.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Replay.Core.Contracts.Resources;

namespace Replay.Core.Contracts.NightlyJobs
{
    public enum NightlyJobId
    {
        /// <summary>
        /// Zero has no Display attribute, so it has no localized name, and it is the default value
        /// of an unset field of this type.
        /// </summary>
        Unknown = 0,

        [Display(Name = "NightlyJobId_Rollup", ResourceType = typeof(CoreContractsEnumLocalization))]
        Rollup = 1,

        [Display(Name = "NightlyJobId_AttachabilityCheck",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        AttachabilityCheck = 2,

        [Display(Name = "NightlyJobId_ChecksumCheck",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        ChecksumCheck = 3,

        /// <summary>
        /// SQL and Exchange log truncation are separate jobs; the combined LogTruncation member
        /// below is obsolete in their favour.
        /// </summary>
        [Display(Name = "NightlyJobId_LogTruncationSql",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        LogTruncationSql = 4,

        [Display(Name = "NightlyJobId_LogTruncationExchange",
            ResourceType = typeof (CoreContractsEnumLocalization))]
        LogTruncationExchange = 5,

        [Display(Name = "NightlyJobId_CheckRecoveryPoints",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        CheckRecoveryPoints = 6,

        /// <summary>
        /// No member has the value 7, so 7 cast to this type has no name.
        /// </summary>
        [Display(Name = "NightlyJobId_ClearOldEvents",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        ClearOldEvents = 8,

        [Display(Name = "NightlyJobId_DownloadLogsFromProtectedAgents",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        DownloadLogsFromProtectedAgents = 9,

        /// <summary>
        /// The resource key reads VirtualMachineSnapshotsConsolidation while the member is
        /// ConsolidateVirtualMachineSnapshots, so search by key, not by member name, when editing
        /// the resources.
        /// </summary>
        [Display(Name = "NightlyJobId_VirtualMachineSnapshotsConsolidation",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        ConsolidateVirtualMachineSnapshots = 10,

        [Display(Name = "NightlyJobId_AgentMigration",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        AgentMigration = 11,

        [Display(Name = "NightlyJobId_RepositoryCleaner",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        RepositoryCleaner = 12,

        [Display(Name = "NightlyJobId_DeferredDelete",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        NightlyDeferredDelete = 13,

        /// <summary>
        /// Still defined with value 14 and a display key, but any use draws a compiler warning from
        /// the Obsolete attribute.
        /// </summary>
        [Display(Name = "NightlyJobId_LogTruncation", 
            ResourceType = typeof(CoreContractsEnumLocalization))]
        [Obsolete("Use LogTruncationSql and LogTruncationExchange flags")]
        LogTruncation = 14,

        [Display(Name = "NightlyJobId_CleanHyperVAgentsOrphanedRegistryKeys",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        CleanHyperVAgentsOrphanedRegistryKeys = 15,

        [Display(Name = "NightlyJobId_OracleIntegrityCheck",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        OracleIntegrityCheck = 16,

        /// <summary>
        /// The numbers here do not line up with NightlyJobPriority from Rollup onward, so never
        /// cast between the two enums.
        /// </summary>
        [Display(Name = "NightlyJobId_OracleLogTruncation",
            ResourceType = typeof(CoreContractsEnumLocalization))]
        OracleLogTruncation = 17,
    }
}
