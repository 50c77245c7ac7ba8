/*
 * Mutable value type that pairs a device name with a hardware address and a server type.
 */
using System;
using System.Net.NetworkInformation;
using Replay.Common.Contracts.Win32Api.NativeTypes;

namespace Replay.Common.Contracts.Win32Api
{
    public struct DeviceInfo
    {
        public String DeviceName { get; set; }
        public PhysicalAddress PhysicalAddress { get; set; }
        public ServerType DeviceType { get; set; }
    }
}
