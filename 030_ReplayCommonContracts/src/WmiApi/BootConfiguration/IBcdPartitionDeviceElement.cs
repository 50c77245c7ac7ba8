/*
 * Partition device element from IBcdObject.GetPartitionDevice, mirroring SetPartitionDevice
 * arguments without parent-device fields.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdPartitionDeviceElement : IBcdElement
    {
        string AdditionalOptions { get; }

        BcdDeviceType DeviceType { get; }

        string Path { get; }
    }
}
