namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Factory for creating <see cref="IPhysicalVolumeGroupMetadataBuilder"/> objects.
    /// </summary>
    public interface IPhysicalVolumeGroupMetadataBuilderFactory
    {
        /// <summary>
        /// Create new <see cref="IPhysicalVolumeGroupMetadataBuilder"/> object.
        /// </summary>
        /// <returns>Newly created <see cref="IPhysicalVolumeGroupMetadataBuilder"/> object.</returns>
        IPhysicalVolumeGroupMetadataBuilder Create();
    }
}
