/*
 * Describes a SQL instance in short form as a data contract: its name, install location, version,
 * and running and cluster flags. It has no databases and no equality logic.
 */
namespace Replay.Common.Contracts.Metadata.Sql
{
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.Metadata.Storage;

  [DataContract(Name = "instanceSummary", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class InstanceSummary
  {
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "installPath")]
    public string InstallPath { get; set; }

    [DataMember(Name = "displayInstallPath")]
    public string DisplayInstallPath { get; set; }

    [DataMember(Name = "installVolume")]
    public VolumeName InstallVolume { get; set; }

    [DataMember(Name = "version")]
    public SqlServerVersion Version { get; set; }

    /// <summary>
    /// With EmitDefaultValue off, false is left out of the serialized output and reads back as
    /// false.
    /// </summary>
    [DataMember(Name = "isRunning", EmitDefaultValue = false)]
    public bool IsRunning { get; set; }

    /// <summary>
    /// Serialized under the same isCluster name that Instance uses, though here it is a plain bool.
    /// </summary>
    [DataMember(Name = "isCluster")]
    public bool IsClustered { get; set; }
  }
}
