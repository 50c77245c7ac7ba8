/*
 * Read-only reasons as ushort; Unknown is zero, None is 1.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum ReadOnlyReason : ushort
    {
        Unknown = 0,
        None = 1,
        ByPolicy = 2,
        MajorityDisksUnhealthy = 3,
    }
}
