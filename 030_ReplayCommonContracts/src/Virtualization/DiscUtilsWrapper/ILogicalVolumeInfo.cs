/*
 * A logical volume located by its physical volume and start sector, with a length and an identity
 * string. Open returns a sparse stream, and the snapshot flag defaults to false.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface ILogicalVolumeInfo
    {
        IPhysicalVolume PhysicalVolume { get; }

        long PhysicalStartSector { get; }

        long Length { get; }

        string Identity { get; }

        ISparseStream Open(bool snapshot = false);
    }
}
