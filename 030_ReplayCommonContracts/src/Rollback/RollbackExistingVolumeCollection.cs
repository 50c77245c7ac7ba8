/*
 * Sealed list of existing volumes to roll back, serialized as one collection contract with no
 * extra behavior.
 */
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Rollback
{
    [CollectionDataContract(Name = "rollbackExistingVolumes", Namespace = DataContractNamespaces.Management)]
    public sealed class RollbackExistingVolumeCollection : Collection<RollbackExistingVolume>
    {
    }
}
