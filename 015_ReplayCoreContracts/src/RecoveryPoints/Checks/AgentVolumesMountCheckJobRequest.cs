/*
 * A child background job request that carries the volume images a mount check should run over.
 */
namespace Replay.Core.Contracts.RecoveryPoints.Checks
{
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;

    using Replay.Core.Contracts.BackgroundJobs;

    [DataContract(Name = "agentVolumesMountCheckJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class AgentVolumesMountCheckJobRequest : ChildBackgroundJobRequest
    {
        public AgentVolumesMountCheckJobRequest()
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
