/*
 * Serializes a plain list of disk-to-disk descriptors as one collection contract and adds no
 * behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    [CollectionDataContract(Name = "diskToDiskMap", Namespace = DataContractNamespaces.Management)]
    public class DiskToDiskCollection : Collection<DiskToDiskDescriptor>
    {
    }
}
