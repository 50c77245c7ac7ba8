/*
 * A child background job request for a read check over a list of volume images: what to verify, in
 * which mode, and whether absent records are nulled.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "agentVolumesReadCheckJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class AgentVolumesReadCheckJobRequest : ChildBackgroundJobRequest
    {
        #region Properties

        public AgentVolumesReadCheckJobRequest()
        {
            VolumeImages = new Collection<IVolumeImage>();
        }

        /// <summary>
        /// This list has no DataMember attribute, so the images stay with the in-memory object
        /// only. The private setter means callers fill the list the constructor made.
        /// </summary>
        public Collection<IVolumeImage> VolumeImages { get; private set; }

        /// <summary>
        /// Uses the same wire name as the repository-wide read check request.
        /// </summary>
        [DataMember(Name = "nullifyAbsentRecords")]
        public bool NullifyAbsentRecords { get; set; }

        /// <summary>
        /// Targets that are supposed to be verified.
        /// </summary>
        [DataMember(Name = "targets")]
        public ReadCheckTargets Targets { get; set; }

        /// <summary>
        /// The wire name here is readCheckMode, while the repository-wide request sends the same
        /// value as mode.
        /// </summary>
        [DataMember(Name = "readCheckMode")]
        public ReadCheckMode ReadCheckMode { get; set; }

        #endregion
    }
}
