using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Rollback
{
    using Replay.Agent.Contracts.Rollback;

    /// <summary>
    ///     Defines the aggregation of rollback and remount status used to report status of those tasks both.
    /// </summary>
    [DataContract(Name = "rollbackMountDismountStatus", Namespace = "http://vendor.example/management/api/2010/05")]
    public class RollbackMountDismountStatus
    {
        /// <summary>
        ///     Gets or sets the return rollback status.
        /// </summary>
        [DataMember(Name = "rollbackStatus")]
        public RollbackStatus RollbackStatus { get; set; }

        /// <summary>
        ///     Gets or sets the return mount dismount status.
        /// </summary>
        [DataMember(Name = "mountDismountStatus")]
        public MountDismountStatus MountDismountStatus { get; set; }

        /// <summary>
        /// Gets a value indicating whether this object is running.
        /// </summary>
        /// <value>
        /// True if this object is running, false if not.
        /// </value>
        public bool IsRunning
        {
            get
            {
                // Running is reported when either part is still running. Both status objects are
                // dereferenced without a check, so a message that arrives with either one null
                // will throw here.
                return this.RollbackStatus.IsRunning || this.MountDismountStatus.IsRunning;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this object is finished.
        /// </summary>
        /// <value>
        /// True if this object is finished, false if not.
        /// </value>
        public bool IsFinished
        {
            get
            {
                // Finished is reported only when both parts have finished. Until the mount and
                // dismount sync is done, a completed rollback alone does not count as finished.
                return this.RollbackStatus.IsFinished && this.MountDismountStatus.IsFinished;
            }
        }
    }
}
