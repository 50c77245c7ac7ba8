/*
 * Gives read-only access to a cloud metadata identifier.
 */
namespace Replay.Common.Contracts.Metadata
{
    public interface ICloudMetadata
    {
        MetadataId CloudMetadataId { get; }
    }
}
