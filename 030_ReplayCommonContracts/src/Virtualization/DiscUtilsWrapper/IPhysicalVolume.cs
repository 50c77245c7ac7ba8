/*
 * A physical volume, giving its partition and its PhysicalVolumeType kind.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IPhysicalVolume
    {
        IPartition Partition { get; }

        PhysicalVolumeType VolumeType { get; }
    }
}
