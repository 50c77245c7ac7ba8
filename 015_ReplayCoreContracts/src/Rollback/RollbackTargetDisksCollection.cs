namespace Replay.Core.Contracts.Rollback
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Metadata.Storage;

    /// <summary>
    /// The disks of a rollback target.
    /// </summary>
    [CollectionDataContract(Name = "rollbackTargetDisks", ItemName = "rollbackTargetDisk", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollbackTargetDisksCollection : Collection<RollbackTargetDisk>
    {
    }
}
