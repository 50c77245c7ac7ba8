/*
 * Kinds of physical volume: none, the entire disk, or a BIOS, GPT or Apple partition.
 */
namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public enum PhysicalVolumeType
    {
        None = 0,
        EntireDisk = 1,
        BiosPartition = 2,
        GptPartition = 3,
        ApplePartition = 4
    }
}
