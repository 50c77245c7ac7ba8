/*
 * Reasons a storage object is detached, stored as ushort; Unknown is zero.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum DetachedReason : ushort
    {
        Unknown = 0,
        None = 1,
        ByPolicy = 2,
        MajorityDisksUnhealthy = 3,
        Incomplete = 4,
    }
}
