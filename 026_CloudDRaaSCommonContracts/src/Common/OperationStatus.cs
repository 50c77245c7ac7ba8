/*
 * Job states reported in ArchiveJobProgress, with None as 0 and each value set explicitly.
 */
namespace Cloud.DRaaS.Common.Contracts.Common
{
    public enum OperationStatus
    {
        None = 0,
        InProgress = 1,
        Completed = 2,
        Failed = 3,
        Cancelled = 4
    }
}
