/*
 * Named collection contract that serializes a list of disk rollback specifications as a sequence
 * of repeated item elements.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Rollback
{
    [CollectionDataContract(Name = "diskRollbackSpecifications", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskRollbackSpecificationsCollection : Collection<DiskRollbackSpecification>
    {
    }
}
