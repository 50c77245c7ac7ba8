/*
 * Serializes Disk items as a "disks" list with "disk" elements and XORs their hash codes, so item
 * order never changes the hash and an empty list hashes to 0.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;

namespace Replay.Common.Contracts.Metadata.Storage
{
    [CollectionDataContract(Name = "disks", Namespace = "http://ralridor.com/management/api/2010/05", ItemName = "disk")]
    public class DiskCollection : Collection<Disk>
    {
        public override int GetHashCode()
        {
            var summaryHash = 0;

            foreach (var disk in this)
            {
                summaryHash ^= disk.GetHashCode();
            }

            return summaryHash;
        }
    }
}
