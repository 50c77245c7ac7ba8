/*
 * Common view of a virtual machine device: its names, capacity, sharing, metadata volume and
 * current path. Only IsSystem is settable.
 */
namespace Replay.Common.Contracts.HyperV.Protection
{
    public interface IVirtualDevice
    {
        string MetadataStorageVolume { get; }

        string DisplayName { get; }

        string DeviceUniqueName { get; }

        ulong Capacity { get; }

        bool IsShared { get; }

        bool IsSystem { get; set; }

        string CurrentPath { get; }
    }
}
