namespace Replay.Agent.Contracts.Rollback
{
    #region Usings

    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    #endregion

    /// <summary>
    ///     Holds <see cref="VolumeRollbackSpecification"/> with a definition of volumes to be rolled back.
    /// </summary>
    [CollectionDataContract(Name = "volumeRollbackSpecifications", Namespace = "http://vendor.example/management/api/2010/05")]
    public class VolumeRollbackSpecificationsCollection : Collection<VolumeRollbackSpecification>
    {
    }
}
