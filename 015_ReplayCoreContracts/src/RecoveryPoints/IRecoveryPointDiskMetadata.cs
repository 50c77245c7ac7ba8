/*
 * Extends shared disk metadata with the physical disk information recorded for a recovery point.
 */
using Replay.Agent.Contracts.Transfer;
using Replay.Common.Contracts.Storage;

namespace Replay.Core.Contracts.RecoveryPoints
{
    public interface IRecoveryPointDiskMetadata : IDiskMetadata
    {
        VolumePhysicalDisk PhysicalDiskInfo { get; }
    }
}
