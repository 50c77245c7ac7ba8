namespace Replay.Core.Contracts.Rollback
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Rollback;

    /// <summary>
    /// The volumes of a rollback target.
    /// </summary>
    [CollectionDataContract(Name = "rollbackTargetVolumes", ItemName = "rollbackTargetVolume", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollbackTargetVolumesCollection : Collection<RollbackTargetVolume>
    {
    }
}
