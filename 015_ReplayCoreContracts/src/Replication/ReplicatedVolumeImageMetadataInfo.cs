/*
 * Data-contract record that pairs a volume image id with that image's agent metadata and volume
 * image header. It is carried in bulk inside StartMetadataUpdateRequest.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Replication
{
    [DataContract(Name = "replicatedVolumeImageMetadataInfo", Namespace = Constants.ManagementNamespace)]
    public class ReplicatedVolumeImageMetadataInfo
    {
        /// <summary>
        /// A string id, unlike the Guid ids used for agents and cores.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Gets or sets Metadata.
        /// </summary>
        [DataMember(Name = "metadata")]
        public AgentMetadata Metadata { get; set; }

        /// <summary>
        /// Gets or sets ImageHeader.
        /// </summary>
        [DataMember(Name = "imageHeader")]
        public VolumeImageHeader ImageHeader { get; set; }
    }
}
