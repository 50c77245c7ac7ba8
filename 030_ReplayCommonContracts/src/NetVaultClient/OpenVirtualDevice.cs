/*
 * Data contract that extends the tape-device add request with a device string, serialized as
 * openVirtualDevice.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    [DataContract(
        Name = "openVirtualDevice",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]
    public class OpenVirtualDevice : AddTapeDevice
    {
        [DataMember(Name = "device")]
        public String Device { get; set; }
    }
}
