namespace Replay.Agent.Contracts.Rollback
{
    #region using

    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    #endregion

    /// <summary>
    ///     Defines the Collection of VolumeStatus
    /// </summary>
    [CollectionDataContract(Name = "volumeRollbackStatuses", Namespace = "http://vendor.example/management/api/2010/05")]
    public class VolumeRollbackStatusCollection : Collection<VolumeRollbackStatus>
    {
    }
}
