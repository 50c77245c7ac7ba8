/*
 * Snapshot kinds whose numeric values are explicit and not contiguous.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public enum SnapshotType
    {
        None = 0,
        FullSnapshot = 2,
        DiskSnapshot = 3,
        SnapshotTypeRecovery = 32768
    }
}
