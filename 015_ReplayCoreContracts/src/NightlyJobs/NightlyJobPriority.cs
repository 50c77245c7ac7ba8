/*
 * Assigns each nightly job kind a priority number, with Max at zero.
 */
namespace Replay.Core.Contracts.NightlyJobs
{
    public enum NightlyJobPriority
    {
        Max = 0,
        AgentMigration = 1,
        /// <summary>
        /// Rollup is 2 here but 1 in NightlyJobId, so map between the enums by name, not by number.
        /// </summary>
        Rollup = 2,
        AttachabilityCheck = 3,
        ChecksumCheck = 4,
        LogTruncation = 5,
        CheckRecoveryPoints = 6,
        ClearOldEvents = 8,
        DownloadLogsFromProtectedAgents = 9,
        ConsolidateVirtualMachineSnapshots = 10,
        NightlyDeferredDelete = 11,
        CleanHyperVAgentsOrphanedRegistryKeys = 12,
        OracleIntegrityCheck = 13,
        OracleLogTruncation = 14,
    }
}
