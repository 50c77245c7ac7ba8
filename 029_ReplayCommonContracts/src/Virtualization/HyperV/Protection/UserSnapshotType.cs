/*
 * Snapshot modes stored as 16-bit values, where 0 means none and the named modes run from 2 to 5,
 * skipping 1.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    public enum UserSnapshotType : ushort
    {
        None                        = 0,
        Disable                     = 2,
        ProductionFallbackToTest    = 3,
        ProductionNoFallback        = 4,
        Test                        = 5
    }
}
