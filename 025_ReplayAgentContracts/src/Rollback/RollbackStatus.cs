namespace Replay.Agent.Contracts.Rollback
{
    #region Usings

    using System.Runtime.Serialization;
    #endregion

    /// <summary>
    ///     Defines the rollback status
    /// </summary>
    [DataContract(Name = "rollbackStatus", Namespace = "http://vendor.example/management/api/2010/05")]
    public class RollbackStatus : RollbackStatusBase
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="RollbackStatus" /> class.
        /// </summary>
        public RollbackStatus()
        {
            // Both status collections have private setters, so they are created here for callers
            // to fill in place. ConfigurationStatus is not initialized and stays null until it is
            // assigned.
            this.VolumeStatuses = new VolumeRollbackStatusCollection();
            this.DiskStatuses = new DiskRollbackStatusCollection();
        }

        #region Public Properties

        /// <summary>
        ///     Gets the volume rollback status.
        /// </summary>
        [DataMember(Name = "volumeStatuses")]
        public VolumeRollbackStatusCollection VolumeStatuses { get; private set; }

        /// <summary>
        ///     Gets the disk rollback status.
        /// </summary>
        [DataMember(Name = "diskStatuses")]
        public DiskRollbackStatusCollection DiskStatuses { get; private set; }

        /// <summary>Gets or sets the conigurations status.</summary>
        [DataMember(Name = "conigurationStatus")]
        public ConfigurationRollbackStatus ConfigurationStatus { get; set; }

        #endregion
    }
}
