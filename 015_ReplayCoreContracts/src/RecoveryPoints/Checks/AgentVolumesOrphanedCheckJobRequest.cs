/*
 * A child background job request for an orphaned-volume check, carrying a single flag.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "agentVolumesOrphandCheckJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class AgentVolumesOrphanedCheckJobRequest : ChildBackgroundJobRequest
    {
        #region Properties

        /// <summary>
        /// Serialized as deleteOrphaned. It is false unless a caller or the payload sets it.
        /// </summary>
        [DataMember(Name = "deleteOrphaned")]
        public bool DeleteOrphaned { get; set; }

        #endregion
    }
}
