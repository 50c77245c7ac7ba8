/*
 * Read-only description of one disk image layer: its full path, size and virtual disk identifier,
 * and whether it is differencing or fixed.
 */
using System;

namespace Replay.Common.Contracts.Virtualization.DiscUtilsWrapper
{
    public interface IDiskImageFile
    {
        bool IsDifferencing { get; }

        bool IsFixed { get; }

        Guid VirtualDiskId { get; }

        string FullPath { get; }

        long DiskSize { get; }
    }
}
