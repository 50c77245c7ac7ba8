using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using Replay.Common.Contracts;
using Replay.Common.Contracts.Mounts;

namespace Replay.Core.Contracts.Mounts
{
    /// <summary>
    /// Request which is used for adding new remote mount.
    /// </summary>
    [DataContract(Name = "remoteMountRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RemoteMountAddRequest
    {
        /// <summary>
        /// The name of mounted volume (volume image) display name
        /// </summary>
        [DataMember(Name = "mountedVolumeDisplayName")]
        public string MountedVolumeDisplayName { get; set; }

        /// <summary>
        /// The name of mounted volume (volume image) guid, not important for exposed backups
        /// </summary>
        [DataMember(Name = "mountedVolumeGuidName")]
        public string MountedVolumeGuidName { get; set; }

        /// <summary>
        /// Volume image identifier
        /// </summary>
        [DataMember(Name = "volumeImageId")]
        public string VolumeImageId { get; set; }

        /// <summary>
        /// RP of corresponding unique of VI (not important)
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        /// <summary>
        /// The remote agent identifier
        /// </summary>
        [DataMember(Name = "agentId")]
        public string AgentId { get; set; }

        /// <summary>
        /// Gets or sets the type of the mount.
        /// </summary>
        /// <value>
        /// The type of the mount.
        /// </value>
        [DataMember(Name = "mountType")]
        public MountType MountType { get; set; }

        /// <summary>
        /// Gets or sets the remote machine ip address
        /// </summary>
        [DataMember(Name = "remoteMachineIpAddress")]
        public string RemoteMachineIpAddress { get; set; }

        /// <summary>
        /// Gets or sets the remote machine ip addresses
        /// </summary>
        [DataMember(Name = "allRemoteMachineIpAddresses")]
        public Collection<string> AllRemoteMachineIpAddresses { get; set; }


    }
}
