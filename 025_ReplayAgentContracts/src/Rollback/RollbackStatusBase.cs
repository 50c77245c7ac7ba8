namespace Replay.Agent.Contracts.Rollback
{
    using System.Runtime.Serialization;

    using WCFClientBase;

    /// <summary>
    /// RollbackStatusBase is base class for all statuses performed by host (RollbackStarted, Partitition creation, and FixBoot)
    /// </summary>
    [KnownType(typeof(RollbackStatus))]
    [KnownType(typeof(MountDismountStatus))]
    [DataContract(Name = "rollbackStatusBase", Namespace = "http://vendor.example/management/api/2010/05")]
    public class RollbackStatusBase
    {
        /// <summary>
        /// Gets or sets the failure reason.
        /// </summary>
        ///
        /// <value>
        /// The failure reason.
        /// </value>
        [DataMember(Name = "failureReason")]
        public ServerError FailureReason { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this object is running.
        /// </summary>
        ///
        /// <value>
        /// True if this object is running, false if not.
        /// </value>
        [DataMember(Name = "isRunning")]
        public bool IsRunning { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this object is finished.
        /// </summary>
        ///
        /// <value>
        /// True if this object is finished, false if not.
        /// </value>
        [DataMember(Name = "isFinished")]
        public bool IsFinished { get; set; }
    }
}
