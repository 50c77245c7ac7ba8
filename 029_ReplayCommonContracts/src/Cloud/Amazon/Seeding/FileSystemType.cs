/*
 * File system kinds, each tagged with its manifest string.
 */
namespace Replay.Common.Contracts.Cloud.Amazon.Seeding
{
    public enum FileSystemType
    {
        [ManifestValue("NTFS")] Ntfs,

        [ManifestValue("EXT4")] Ext4,
    }
}
