/*
 * File device element returned by IBcdObject.GetFileDevice; its properties pair up with the device
 * and parent-device arguments of SetFileDevice.
 */
namespace Replay.Common.Contracts.WmiApi.BootConfiguration
{
    public interface IBcdFileDeviceElement : IBcdElement
    {
        string AdditionalOptions { get; }

        BcdDeviceType DeviceType { get; }

        string Path { get; }

        string ParentAdditionalOptions { get; }

        BcdDeviceType ParentDeviceType { get; }

        string ParentPath { get; }
    }
}
