/*
 * The background job form of a mount-repository request, with conversion in both directions to and
 * from MountRepositoryRequest. Each direction copies the same four values: repository id, name,
 * newly-created flag and cache-refresh flag. Named static methods and implicit operators do the
 * same mapping, so either type can be assigned where the other is expected. Members inherited from
 * the child job request are not set by any of these conversions.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "mountRepositoryJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class MountRepositoryJobRequest : ChildBackgroundJobRequest, IRepositoryBackgroundJobRequest
    {
        #region Properties

        [DataMember(Name = "repositoryId")]
        public Guid RepositoryId { get; set; }

        [DataMember(Name = "refreshRecoveryPointsCache")]
        public bool RefreshRecoveryPointsCache { get; set; }

        [DataMember(Name = "isNewlyCreatedRepository")]
        public bool IsNewlyCreatedRepository { get; set; }

        [DataMember(Name = "repositoryName")]
        public string RepositoryName { get; set; }

        #endregion

        /// <summary>
        /// Builds a new job request from the four fields of the source. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public static MountRepositoryJobRequest FromMountRepositoryRequest(MountRepositoryRequest obj)
        {
            return new MountRepositoryJobRequest()
            {
                RepositoryId = obj.RepositoryId,
                IsNewlyCreatedRepository = obj.IsNewlyCreatedRepository,
                RefreshRecoveryPointsCache = obj.RefreshRecoveryPointsCache,
                RepositoryName = obj.RepositoryName
            };
        }

        /// <summary>
        /// The reverse mapping. A round trip keeps the four fields, but any other member of
        /// MountRepositoryRequest gets that type's own initial value.
        /// </summary>
        public static MountRepositoryRequest ToMountRepositoryRequest(MountRepositoryJobRequest obj)
        {
            return new MountRepositoryRequest()
            {
                RepositoryId = obj.RepositoryId,
                IsNewlyCreatedRepository = obj.IsNewlyCreatedRepository,
                RefreshRecoveryPointsCache = obj.RefreshRecoveryPointsCache,
                RepositoryName = obj.RepositoryName
            };
        }

        /// <summary>
        /// The same mapping as FromMountRepositoryRequest, applied implicitly, for example on
        /// assignment. Keep the two in step when adding a field.
        /// </summary>
        public static implicit operator MountRepositoryJobRequest(MountRepositoryRequest obj)
        {
            return new MountRepositoryJobRequest()
            {
                RepositoryId = obj.RepositoryId,
                IsNewlyCreatedRepository = obj.IsNewlyCreatedRepository,
                RefreshRecoveryPointsCache = obj.RefreshRecoveryPointsCache,
                RepositoryName = obj.RepositoryName
            };
        }

        /// <summary>
        /// The implicit counterpart of ToMountRepositoryRequest. Each conversion creates a new
        /// object, so later changes to the result do not reach the source.
        /// </summary>
        public static implicit operator MountRepositoryRequest(MountRepositoryJobRequest obj)
        {
            return new MountRepositoryRequest()
            {
                RepositoryId = obj.RepositoryId,
                IsNewlyCreatedRepository = obj.IsNewlyCreatedRepository,
                RefreshRecoveryPointsCache = obj.RefreshRecoveryPointsCache,
                RepositoryName = obj.RepositoryName
            };
        }
    }
}
