/*
 * Named collection contract carrying several per-disk rollback status records as one serialized
 * sequence.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Rollback
{
    [CollectionDataContract(Name = "diskRollbackStatuses", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskRollbackStatusCollection : Collection<DiskRollbackStatus>
    {
    }
}
