/*
 * Holds virtual disks as a serializable list that can be built from any sequence of disks. Its
 * hash is the XOR of the disks' hashes.
 */
namespace Replay.Common.Contracts.Metadata.Storage.StorageSpaces
{
  using global::System.Collections.Generic;
  using global::System.Collections.ObjectModel;
  using global::System.Linq;
  using global::System.Runtime.Serialization;

  using Replay.Common.Contracts.CollectionAlgorithms;

  [CollectionDataContract(Name = "virtualDisks", ItemName = "disk", Namespace = "http://ralridor.com/management/api/2010/05")]
  public class VirtualDiskCollection : Collection<VirtualDisk>
  {
    public VirtualDiskCollection()
    {
    }

    public VirtualDiskCollection(IEnumerable<VirtualDisk> collection)
    {
      // Appends the given disks through an AddRange extension, because Collection<T> has no
      // AddRange of its own.
      this.AddRange(collection);
    }

    public override int GetHashCode()
    {
      // Starts at 0 and XORs in each disk's hash, so item order does not change the result and an
      // empty list hashes to 0.
      return this.Aggregate(0, (current, disk) => current ^ disk.GetHashCode());
    }
  }
}
