/*
 * Data contract for a legacy Exchange storage group: its log and system paths with their volumes
 * and display forms, its names, object GUID, restore flag and log prefix. It defines no Equals or
 * GetHashCode of its own, so at this level the reference-based versions from object apply.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Common.Contracts.Metadata.Exchange
{
  [DataContract(Name = "legacyStorageGroupBase", Namespace = "http://recovery.example/management/api/2010/05")]
  public class LegacyStorageGroupBase
  {
    [DataMember(Name = "logFilePath", Order = 1)]
    public string LogFilePath { get; set; }

    [DataMember(Name = "systemPath", Order = 2)]
    public string SystemPath { get; set; }

    [DataMember(Name = "name", Order = 3)]
    public string Name { get; set; }

    [DataMember(Name = "objectGuid", Order = 4)]
    public Guid ObjectGuid { get; set; }

    [DataMember(Name = "commonName", Order = 5)]
    public string CommonName { get; set; }

    [DataMember(Name = "distinguishedName", Order = 6)]
    public string DistinguishedName { get; set; }

    [DataMember(Name = "isRestoreGroup", Order = 7)]
    public bool IsRestoreGroup { get; set; }

    [DataMember(Name = "logPrefix", Order = 8)]
    public string LogPrefix { get; set; }

    [DataMember(Name = "systemVolume", Order = 9)]
    public VolumeName SystemVolume { get; set; }

    [DataMember(Name = "logVolume", Order = 10)]
    public VolumeName LogVolume { get; set; }

    /// <summary>
    /// The display paths are separate strings from LogFilePath and SystemPath; nothing here derives
    /// one from the other.
    /// </summary>
    [DataMember(Name = "displayLogFilePath", Order = 11)]
    public string DisplayLogFilePath { get; set; }

    [DataMember(Name = "displaySystemPath", Order = 12)]
    public string DisplaySystemPath { get; set; }
  }
}
