/*
 * An add-tape-device request plus a device string, serialized under the openVirtualTape contract
 * name.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.NetVaultClient
{
    [DataContract(
        Name = "openVirtualTape",
        Namespace = "http://ralridor.com/management/api/2010/05"
        )]
    public class OpenVirtualTape : AddTapeDevice
    {
        [DataMember(Name = "device")]
        public String Device { get; set; }
    }
}
