/*
 * A child background job request that carries the volume images a disk check should run over.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "agentVolumesCheckDiskCheckJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class AgentVolumesCheckDiskJobRequest : ChildBackgroundJobRequest
    {
        public AgentVolumesCheckDiskJobRequest()
        {
            VolumeImages = new Collection<IVolumeImage>();
        }

        /// <summary>
        /// This list has no DataMember attribute, so it is not serialized. Callers add to the list
        /// made in the constructor, since the setter is private.
        /// </summary>
        public Collection<IVolumeImage> VolumeImages { get; private set; }
    }
}
