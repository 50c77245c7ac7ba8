namespace Replay.Core.Contracts.Rollback
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The disks and volumes of a rollback target.
    /// </summary>
    [DataContract(Name = "rollbackTargetInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollbackTargetInfo
    {
        [DataMember(Name = "disks")]
        public RollbackTargetDisksCollection Disks { get; set; }

        [DataMember(Name = "volumes")]
        public RollbackTargetVolumesCollection Volumes { get; set; }
    }
}
