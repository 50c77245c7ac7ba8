using System.Runtime.Serialization;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Results of getting recovery points from the server.
    /// </summary>
    [DataContract(Name = "getRecoveryPointsResponse", Namespace = HttpApiVersions.v20100501)]
    public class GetRecoveryPointsResponse
    {
        /// <summary>
        /// Total matching results.
        /// </summary>
        [DataMember(Name = "total")]
        public ulong TotalMatchingRecoveryPoints { get; set; }

        /// <summary>
        /// Flag representing if Repository is in offline state
        /// </summary>
        [DataMember(Name = "repositoryOffline")]
        public bool RepositoryOffline { get; set; }

        /// <summary>
        /// Collection of recovery points.
        /// </summary>
        [DataMember(Name = "recoveryPoints")]
        public RecoveryPointSummaryInfoCollection RecoveryPoints { get; set; }
    }
}
