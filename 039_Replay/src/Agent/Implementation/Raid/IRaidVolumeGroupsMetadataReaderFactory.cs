namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Factory for creating <see cref="IRaidVolumeGroupsMetadataReader"/> objects.
    /// </summary>
    public interface IRaidVolumeGroupsMetadataReaderFactory
    {
        /// <summary>
        /// Creates <see cref="IRaidVolumeGroupsMetadataReader"/> object.
        /// </summary>
        /// <returns>Newly created <see cref="IRaidVolumeGroupsMetadataReader"/> object.</returns>
        IRaidVolumeGroupsMetadataReader Create();
    }
}
