using System.Runtime.Serialization;

using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.RecoveryPoints
{
    /// <summary>
    /// Request to delete recovery points with optional cleaning.
    /// </summary>
    [DataContract(Name = "deleteWithOptionalCleaningRecoveryPointsRequest", Namespace = HttpApiVersions.v20100501)]
    public class DeleteWithOptionalCleaningRecoveryPointsRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Initializes a new instance of the DeleteWithOptionalCleaningRecoveryPointsRequest class.
        /// </summary>
        public DeleteWithOptionalCleaningRecoveryPointsRequest()
        {
            // Defaults to forced cleaning for requests built in code. A deserialized request does
            // not run this constructor, so a payload without "forceCleaning" leaves the flag
            // false.
            ForceCleaning = true;
        }

        /// <summary>
        /// Whether cleaning is forced.
        /// </summary>
        [DataMember(Name = "forceCleaning")]
        public bool ForceCleaning { get; set; }
    }
}
