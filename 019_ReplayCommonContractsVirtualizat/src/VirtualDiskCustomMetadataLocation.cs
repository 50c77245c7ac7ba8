/*
 * Numbered from 1, so a default value of 0 matches neither member.
 */
namespace Replay.Common.Contracts.Virtualization
{
    public enum VirtualDiskCustomMetadataLocation
    {
        SeparateFile = 1,
        WithinVirtualDisk = 2
    }
}
