/*
 * Device element identifiers for SetFileDevice, SetPartitionDevice and
 * SetQualifiedPartitionDeviceElement on IBcdObject.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public enum DeviceElementType
    {
        ApplicationDevice = 0x11000001,
        OsDevice = 0x21000001,
        BcdDevice = 0x21000022,
        SdiDevice = 0x31000003
    }
}
