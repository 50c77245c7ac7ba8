/*
 * Data contract describing one hardware device by class GUID, description, identifiers, name and
 * service; DevicesCollection carries a list of them.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.DeviceDrivers
{
  [DataContract(Name = "device", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Device
  {
    /// <summary>
    /// Each member is serialized under the lowercase Name given here, not under the property name,
    /// so renaming a property leaves the wire format unchanged; for example, PlugAndPlayDeviceId is
    /// sent as pnpDeviceId.
    /// </summary>
    [DataMember(Name = "classGuid", Order = 1)]
    public Guid ClassGuid { get; set; }

    [DataMember(Name = "description", Order = 2)]
    public string Description { get; set; }

    [DataMember(Name = "id", Order = 3)]
    public string Id { get; set; }

    [DataMember(Name = "name", Order = 4)]
    public string Name { get; set; }

    [DataMember(Name = "service", Order = 5)]
    public string Service { get; set; }

    [DataMember(Name = "pnpDeviceId", Order = 6)]
    public string PlugAndPlayDeviceId { get; set; }
  }
}
