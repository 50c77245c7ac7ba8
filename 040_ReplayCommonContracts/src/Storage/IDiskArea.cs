/*
 * Describes one region of a disk by offset and size, with display strings, boot and drive-letter
 * details, and its Area metadata.
 */
using System;
using Replay.Common.Contracts.Metadata.Storage.Area;

namespace Replay.Common.Contracts.Storage
{
    public interface IDiskArea
    {
        Area GetAreaMetadata();

        ulong Size { get; }

        ulong Offset { get; }

        string IdentityInfo { get; }

        string Notes { get; }

        string SizeInfo { get; }

        double WidthFactor { get; set; }

        bool IsBootable { get; }

        String DriveLetter { get; }
    }
}
