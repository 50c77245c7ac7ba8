/*
 * Declares a VDS partition area that also records the volume name and volume type, both serialized
 * without an explicit order.
 */
namespace Replay.Common.Contracts.Metadata.Storage.Area
{
  using global::System.Runtime.Serialization;

  [DataContract(Name = "vdsPartitionArea", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class VdsPartitionArea : Area
  {
    [DataMember(Name = "volumeName")]
    public VolumeName VolumeName { get; set; }

    [DataMember(Name = "volumeType")]
    public string VolumeType { get; set; }
  }
}
