/*
 * Declares a disk label that reports its partition style.
 */
using Replay.Common.Contracts.Storage;

namespace Replay.Common.Implementation.Storage.DiskLabel
{
    public interface IDiskLabel
    {
        PartitionStyle PartitionType { get; }
    }
}
