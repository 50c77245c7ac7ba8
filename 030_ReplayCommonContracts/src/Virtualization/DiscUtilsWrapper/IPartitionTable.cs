/*
 * Exposes only the disk GUID of a partition table.
 */
using System;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IPartitionTable
    {
        Guid DiskGuid { get; }
    }
}
