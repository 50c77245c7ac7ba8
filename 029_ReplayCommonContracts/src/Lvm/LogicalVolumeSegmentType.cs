/*
 * Logical volume segment layouts; None is 0, the value of an unset field.
 */
namespace Replay.Common.Contracts.Lvm
{
    public enum LogicalVolumeSegmentType
    {
        None,
        Linear,
        Striped,
        Mirror,
        Raid1,
        Thin,
        ThinPool,
        Cache,
        CachePool,
        Snapshot,
    }
}
