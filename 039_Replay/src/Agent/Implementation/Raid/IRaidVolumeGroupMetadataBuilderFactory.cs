namespace Replay.Agent.Implementation.Raid
{
    /// <summary>
    /// Factory for creating <see cref="IRaidVolumeGroupMetadataBuilder"/> objects.
    /// </summary>
    public interface IRaidVolumeGroupMetadataBuilderFactory
    {
        /// <summary>
        /// Create new <see cref="IRaidVolumeGroupMetadataBuilder"/> object.
        /// </summary>
        /// <returns>Newly created <see cref="IRaidVolumeGroupMetadataBuilder"/> object.</returns>
        IRaidVolumeGroupMetadataBuilder Create();
    }
}
