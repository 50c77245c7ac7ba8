namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Factory for creating <see cref="IPhysicalVolumeGroupsMetadataReader"/> objects.
    /// </summary>
    public interface IPhysicalVolumeGroupsMetadataReaderFactory
    {
        /// <summary>
        /// Creates <see cref="IPhysicalVolumeGroupsMetadataReader"/> object.
        /// </summary>
        /// <returns>Newly created <see cref="IPhysicalVolumeGroupsMetadataReader"/> object.</returns>
        IPhysicalVolumeGroupsMetadataReader Create();
    }
}
