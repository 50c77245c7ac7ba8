namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// Background job that maintains one repository. IsNewlyCreatedRepository is omitted on the
    /// wire when false, and its absence reads back as false.
    /// </summary>
    [DataContract(Name = "maintainRepositoryJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class MaintainRepositoryJobRequest : BackgroundJobRequest, IRepositoryBackgroundJobRequest
    {
        #region Properties

        /// <summary>
        /// Repository ID.
        /// </summary>
        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Gets or sets PerformFullCheck.
        /// </summary>
        [DataMember(Name = "performFullCheck")]
        public bool PerformFullCheck { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the repository is made in this session of the agent.
        /// If this is true then we will bypass read of latest vibs (because there aren't any of those because
        /// the repository is new).
        /// </summary>
        [DataMember(Name = "isNewlyCreatedRepository", IsRequired = false, EmitDefaultValue = false)]
        public bool IsNewlyCreatedRepository { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we need to force refresh the recovery points cache during mount repository procedure. 
        /// Needed to know if management cache had been cleared.
        /// </summary>
        [DataMember(Name = "refreshRecoveryPointsCache")]
        public bool RefreshRecoveryPointsCache { get; set; }

        #endregion
    }
}
