namespace Replay.Agent.Contracts.Rollback
{
    using System.Runtime.Serialization;

    using Replay.Common.Contracts.Rollback;

    /// <summary>
    /// Reports the status of the process that syncs historic recovery points from the product's mount manager to the source machine's native
    /// mount manager.
    /// </summary>
    [DataContract(Name = "mountDismountStatus", Namespace = "http://vendor.example/management/api/2010/05")]
    public class MountDismountStatus : RollbackStatusBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MountDismountStatus"/> class. 
        ///     Initializes a new instance of the <see cref="MountDismountStatus" /> class.
        /// </summary>
        public MountDismountStatus()
        {
            // The results collection is created here because its setter is private, so callers can
            // only add to this instance, never replace it. Deserialization sets it through the
            // data member regardless of the private setter.
            this.MountDismountResults = new MountDismountResultsCollection();
        }

        #region Public Properties

        /// <summary>
        /// Gets the mount dismount results.
        /// </summary>
        ///
        /// <value>
        /// The mount dismount results.
        /// </value>
        [DataMember(Name = "remountResults")]
        public MountDismountResultsCollection MountDismountResults { get; private set; }
        #endregion
    }
}
