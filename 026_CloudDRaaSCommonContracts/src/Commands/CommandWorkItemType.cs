/*
 * Numbers the kinds of work a command can run. The on-premises kinds use 1 to 5, and the
 * service-side kinds start at 100.
 */
namespace Cloud.DRaaS.Common.Contracts.Commands
{
    /// <summary>
    /// Command execution work items.
    /// </summary>
    public enum CommandWorkItemType
    {
        /// <summary>
        /// 0 stands for no work item and is also the default value of the enum.
        /// </summary>
        None = 0,

        OnPremMountRecoveryPoint = 1,

        OnPremReplication = 2,

        OnPremAgentTransfer = 3,

        OnPremRollback = 4,

        OnPremVmExport = 5,

        RecoveryPointsDelete = 100,

        RangeRecoveryPointDelete = 101,

        ArchiveImport = 102,

        RecoveryPointsFileSystemCheck = 103,

        AzureVmExport = 104,

        AgentRollup = 105,

        RecoveryPointOpenFileSystem = 106,

        ArchiveExport = 107,

        ChainIntegrityCheck = 108,

        ApplicationDeploy = 109,

        Scale = 110,
    }
}
