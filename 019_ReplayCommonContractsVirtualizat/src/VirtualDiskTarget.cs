/*
 * BaseDisk is 0, so a default value means BaseDisk, not Unknown, which is -1.
 */
namespace Replay.Common.Contracts.Virtualization
{
    public enum VirtualDiskTarget
    {
        BaseDisk,
        SnapshotDisk,
        Unknown = -1
    }
}
