/*
 * Data contract for a cluster disk resource, adding the disk's identity, path, owner node and
 * per-volume details to the members it inherits from ClusterResource.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
  [DataContract(Name = "clusterDisk", Namespace = "http://recovery.example/management/api/2010/05")]
  public class ClusterDisk : ClusterResource
  {
    [DataMember(Order = 1)]
    public string DiskId { get; set; }

    [DataMember(Order = 3)]
    public string DiskPath { get; set; }

    [Obsolete("Use ClusterResource.OwnerNodeName instead")]
    [DataMember(Order = 4)]
    public string OwnerNode { get; set; }

    /// <summary>
    /// May be null; ClusterDiskCollection.AllVolumes skips disks whose VolumeInfo is null.
    /// </summary>
    [DataMember(Order = 5)]
    public ClusterDiskVolumeInfoCollection VolumeInfo { get; set; }
  }
}
