namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Physical volume group metadata parser interface for parsing metadata on a per-line basis from a byte array.
    /// </summary>
    public interface IPhysicalVolumeGroupMetadataParser
    {
        /// <summary>
        /// Reads and parses physical volume group metadata.
        /// </summary>
        /// <param name="data">Byte array to parse metadata from.</param>
        void ReadPhysicalVolumeGroupMetadata(byte[] data);
    }
}
