/*
 * A top-level background job request to check agent recovery points, naming which checks to run
 * and which volume image ids to include.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "checkAgentRecoveryPointsJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class CheckAgentRecoveryPointsJobRequest : BackgroundJobRequest
    {
        public CheckAgentRecoveryPointsJobRequest()
        {
            // Starts as an empty id list so callers can add ids without a null check. The public
            // setter lets it be replaced, including with null.
            VolumeImagesIds = new VolumeImageIdsCollection();
        }

        /// <summary>
        /// The property is named Targets, but it travels on the wire as checkTarget.
        /// </summary>
        [DataMember(Name = "checkTarget")]
        public RecoveryPointsCheckTargets Targets { get; set; }

        [DataMember(Name = "volumeImagesIds")]
        public VolumeImageIdsCollection VolumeImagesIds { get; set; }
    }
}
