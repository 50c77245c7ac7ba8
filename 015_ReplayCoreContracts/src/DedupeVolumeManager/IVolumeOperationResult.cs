/*
 * Base for volume record results, carrying the record ids and the count that the operation
 * covered.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IVolumeOperationResult : IOperationResult
    {
        IBuffer<ulong> RecordIds { get; }
        uint RecordCount { get; }
    }
}
