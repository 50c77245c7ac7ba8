/*
 * Read-only statistics for one file system: sector, record and byte counts as unsigned 64-bit
 * values, plus a 16-bit device id.
 */
namespace Replay.Core.Contracts.DedupeVolumeManager
{
	public interface IFileSystemStatistics
    {
        ulong AllocatedSectors { get; }

        ulong AllocatedBytes { get; }

        ulong AllocatedRecords { get; }

        ulong AverageRecordSize { get; }

        ulong SectorSize { get; }

        ushort FileSystemDeviceId { get; }

        ulong Size { get; }

        ulong TotalSectors { get; }

        ulong TotalRecords { get; }
    }
}
