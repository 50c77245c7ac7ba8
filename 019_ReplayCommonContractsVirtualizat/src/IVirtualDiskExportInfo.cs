/*
 * Per-disk export figures: the disk number, the bytes to export and the capacity in bytes.
 */
namespace Replay.Common.Contracts.Virtualization
{
    public interface IVirtualDiskExportInfo
    {
        uint DiskNumber { get; }
        ulong BytesToExport { get; }
        ulong CapacityInBytes { get; }
    }
}
