/*
 * Result of a metadata read, adding the RecordRawMetadata buffer that StartReadMetadata fills.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
    using Replay.Common.Containers.Contracts.Buffers;

    public interface IReadMetadataResult : IVolumeOperationResult
    {
        IBuffer<RecordRawMetadata> Metadata { get; }
    }
}
