/*
 * Plain list of per-instance check statuses, serialized as one collection and owned by the overall
 * attachability status.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
    [CollectionDataContract(Name = "instanceCheckStatusCollection", Namespace = DataContractNamespaces.Management)]
    public class InstanceCheckStatusCollection : Collection<InstanceCheckStatus>
    {
    }
}
