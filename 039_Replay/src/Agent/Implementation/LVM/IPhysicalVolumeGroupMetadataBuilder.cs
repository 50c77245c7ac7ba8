using Replay.Common.Contracts.Lvm;

namespace Replay.Agent.Implementation.LVM
{
    /// <summary>
    /// Physical volume group metadata builder interface for building physical volumes groups from byte array.
    /// </summary>
    public interface IPhysicalVolumeGroupMetadataBuilder
    {
        /// <summary>
        /// Builds metadata by parsing physical volume group.
        /// </summary>
       /// <param name="metadataBuffer">Byte array containing physical volume group.</param>
        /// <returns>Physical volume group.</returns>
        PhysicalVolumeGroup BuildMetadata(byte[] metadataBuffer);
    }
}
