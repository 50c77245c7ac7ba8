/*
 * Serializable list of cluster disks that can be built from any sequence and can flatten the
 * volume details of all its disks into one list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
  [CollectionDataContract(Name = "clusterDisks", Namespace = "http://recovery.example/management/api/2010/05")]
  public class ClusterDiskCollection : Collection<ClusterDisk>
  {
    public ClusterDiskCollection()
    {
    }

    public ClusterDiskCollection(IEnumerable<ClusterDisk> list)
    {
      // Copies the items one by one through Add, so the sequence must not be null.
      foreach (ClusterDisk disk in list)
      {
        Add(disk);
      }
    }

    /// <summary>
    /// Disks with null VolumeInfo are skipped. ToList builds a new snapshot on each read, so later
    /// edits to this collection don't change a list already returned.
    /// </summary>
    public IEnumerable<ClusterDiskVolumeInfo> AllVolumes => this.Where(clusterDisk => clusterDisk.VolumeInfo != null).SelectMany(clusterDisk => clusterDisk.VolumeInfo).ToList();
  }
}
