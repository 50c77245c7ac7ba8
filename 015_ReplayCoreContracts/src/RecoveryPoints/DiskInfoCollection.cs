/*
 * A serializable list of disk descriptions, sent as a collection named disks.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    [CollectionDataContract(Name = "disks", Namespace = ReplayDataContractNamespace.Value)]
    public class DiskInfoCollection : Collection<DiskInfo>
    {
    }
}
