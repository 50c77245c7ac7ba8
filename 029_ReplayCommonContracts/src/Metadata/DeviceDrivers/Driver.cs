/*
 * Data contract for one installed driver's class, identifiers, names, provider, version, INF file
 * and manufacturer, all held as plain strings except the class GUID.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.DeviceDrivers
{
  [DataContract(Name = "driver", Namespace = "http://recovery.example/management/api/2010/05")]
  public class Driver
  {
    [DataMember(Name = "classGuid", Order = 1)]
    public Guid ClassGuid { get; set; }

    [DataMember(Name = "description", Order = 2)]
    public string Description { get; set; }

    [DataMember(Name = "class", Order = 3)]
    public string Class { get; set; }

    /// <summary>
    /// Sent as id, not DeviceId; likewise DeviceName is sent as name and Manufacturer as mfg, so
    /// match on these wire names when reading the serialized form.
    /// </summary>
    [DataMember(Name = "id", Order = 4)]
    public string DeviceId { get; set; }

    [DataMember(Name = "hardwareId", Order = 5)]
    public string HardwareId { get; set; }

    [DataMember(Name = "name", Order = 6)]
    public string DeviceName { get; set; }

    [DataMember(Name = "friendlyName", Order = 7)]
    public string FriendlyName { get; set; }

    /// <summary>
    /// Kept as text; no parsing or date format is applied here.
    /// </summary>
    [DataMember(Name = "date", Order = 8)]
    public string Date { get; set; }

    [DataMember(Name = "provider", Order = 9)]
    public string Provider { get; set; }

    [DataMember(Name = "version", Order = 10)]
    public string Version { get; set; }

    [DataMember(Name = "infName", Order = 11)]
    public string InfName { get; set; }

    [DataMember(Name = "mfg", Order = 12)]
    public string Manufacturer { get; set; }

    [DataMember(Name = "pdo", Order = 13)]
    public string PDO { get; set; }
  }
}
