using System;
using System.Runtime.Serialization;
using Replay.Core.Contracts.NightlyJobs;

namespace Replay.Core.Contracts.O3E.Phantom.Migration
{
    /// <summary>
    /// Contains migration progress information for the particular agent migration.
    /// </summary>
    [Serializable]
    [DataContract(Name = "migrationProgressInfoPhantom", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentMigrationProgressInfo : NightlySettings, ICloneable
    {
        #region ICloneable Members

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // This is a shallow copy. Reference-typed members, including any inherited from
            // NightlySettings, are shared with the original.
            return MemberwiseClone();
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Determines whether this migration is in progress (Initializing, Running or Paused).
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the migration is in progress; otherwise, <c>false</c>.
        /// </returns>
        public bool IsMigrationInProgress()
        {
            // Initializing, Running and Paused all count as in progress. A paused migration is not
            // completed.
            return Status == MigrationStatus.Initializing || Status == MigrationStatus.Running || Status == MigrationStatus.Paused;
        }

        /// <summary>
        /// Determines whether this migration is completed (Failed or Canceled or Succeeded).
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the migration is completed; otherwise, <c>false</c>.
        /// </returns>
        public bool IsMigrationCompleted()
        {
            // Only the terminal states Failed, Canceled and Succeeded count here. A status outside
            // both sets makes both checks return false.
            return Status == MigrationStatus.Failed || Status == MigrationStatus.Canceled || Status == MigrationStatus.Succeeded;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the agent identifier.
        /// </summary>
        /// <value>
        /// The agent identifier.
        /// </value>
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }

        /// <summary>
        /// Gets or sets the name of the agent.
        /// </summary>
        /// <value>
        /// The name of the agent.
        /// </value>
        [DataMember(Name = "agentDisplayName")]
        public string AgentDisplayName { get; set; }

        /// <summary>
        /// Gets or sets the oldest recovery point date.
        /// </summary>
        /// <value>
        /// The oldest recovery point date.
        /// </value>
        [DataMember(Name = "boundaryRecoveryPointDate")]
        public DateTime BoundaryRecoveryPointDate { get; set; }

        /// <summary>
        /// Gets or sets the origin repository identifier.
        /// </summary>
        /// <value>
        /// The origin repository identifier.
        /// </value>
        [DataMember(Name = "originRepository")]
        public Guid OriginRepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the target repository identifier.
        /// </summary>
        /// <value>
        /// The target repository identifier.
        /// </value>
        [DataMember(Name = "targetRepository")]
        public Guid TargetRepositoryId { get; set; }

        /// <summary>
        /// Gets or sets the migration status.
        /// </summary>
        /// <value>
        /// The migration status.
        /// </value>
        [DataMember(Name = "migrationStatus")]
        public MigrationStatus Status { get; set; }

        /// <summary>
        /// Gets or sets the last chain migrated.
        /// </summary>
        /// <value>
        /// The last chain migrated.
        /// </value>
        [DataMember(Name = "lastChainMigrated")]
        public bool LastChainMigrated { get; set; }

        #endregion
    }
}
