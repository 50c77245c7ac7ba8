/*
 * Extends the partition contract with whether the partition is marked active.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IBiosPartitionInfo : IPartition
    {
        bool IsActive { get; }
    }
}
