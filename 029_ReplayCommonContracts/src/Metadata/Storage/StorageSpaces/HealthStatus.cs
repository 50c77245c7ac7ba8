/*
 * Health states as ushort; an unset value reads as Healthy.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
    public enum HealthStatus : ushort
    {
        Healthy = 0,
        Warning = 1,
        Unhealthy = 2,
        Unknown = 5,
    }
}
