/*
 * Plain list of per-database check statuses, serialized as one collection and held by each
 * instance status.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
    [CollectionDataContract(Name = "databaseCheckStatusCollection", Namespace = DataContractNamespaces.Management)]
    public class DatabaseCheckStatusCollection : Collection<DatabaseCheckStatus>
    {
    }
}
