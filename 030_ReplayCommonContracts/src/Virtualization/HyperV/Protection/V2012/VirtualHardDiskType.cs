/*
 * Disk file types with explicit values; the value 1 is not assigned.
 */
namespace Replay.Common.Contracts.Virtualization.HyperV.Protection.V2012
{
    public enum VirtualHardDiskType
    {
        Unknown = 0,
        FixedSize = 2,
        DynamicallyExpanding = 3,
        Differencing = 4
    }
}
