/*
 * Describes one mount reached from another machine: id, agent, volume image, recovery point,
 * remote IP address, display names, mount type, and three MountTypeToMountCountMap members that
 * count mounts by kind. The parameterless constructor gives every map an instance. The MountType
 * overload runs that constructor first and then replaces one map with a count of 1 for the given
 * kind.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Mounts;
using Replay.Common.Contracts.VirtualDiskDriver;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.RecoveryPoints;

namespace Replay.Core.Contracts.Mounts
{
    [DataContract(Name = "mountInfo", Namespace = DataContractNamespace.ApiDataContracts)]
    public class RemoteMountInfo
    {
        /// <summary>
        /// Each of the three maps gets its own instance, so code that reads or adds counts does not
        /// meet null on a new object.
        /// </summary>
        public RemoteMountInfo()
        {
            WritableRemoteMount = new MountTypeToMountCountMap();
            ReadOnlyRemoteMounts = new MountTypeToMountCountMap();
            RemoteMountsWithPreviousWrites = new MountTypeToMountCountMap();
        }

        /// <summary>
        /// Chains to this(), so that the two maps the switch leaves alone still exist. For example,
        /// new RemoteMountInfo(MountType.Writable) gives WritableRemoteMount = {Writable: 1} and
        /// keeps the other two maps as the parameterless constructor built them. A MountType that
        /// no case matches leaves all three maps unchanged.
        /// </summary>
        public RemoteMountInfo(MountType mountType) : this()
        {
            switch (mountType)
            {
                case MountType.ReadOnly:
                    // Replaces the map instead of adding to the existing one. The collection
                    // initializer calls Add once with the key ReadOnly and the count 1.
                    ReadOnlyRemoteMounts = new MountTypeToMountCountMap
                    {
                        {MountType.ReadOnly, 1}
                    };
                    break;
                case MountType.ReadOnlyWithPreviousWrites:
                    RemoteMountsWithPreviousWrites = new MountTypeToMountCountMap
                    {
                        {MountType.ReadOnlyWithPreviousWrites, 1}
                    };
                    break;
                case MountType.Writable:
                    WritableRemoteMount = new MountTypeToMountCountMap
                    {
                        {MountType.Writable, 1}
                    };
                    break;
            }
        }

        [DataMember(Name = "id")]
        public Guid Id { get; set; }

        [DataMember(Name = "agentInfo")]
        public AgentInfo AgentInfo { get; set; }

        [DataMember(Name = "volumeImageInfo")]
        public VolumeImageInfo VolumeImageInfo { get; set; }

        [DataMember(Name = "recoveryPointInfo")]
        public RecoveryPointInfo RecoveryPointInfo { get; set; }

        /// <summary>
        /// The address is held as a string. No format is checked here.
        /// </summary>
        [DataMember(Name = "remoteMachineIpAddress")]
        public string RemoteMachineIpAddress { get; set; }

        [DataMember(Name = "writableRemoteMount")]
        public MountTypeToMountCountMap WritableRemoteMount { get; set; }

        [DataMember(Name = "readOnlyRemoteMounts")]
        public MountTypeToMountCountMap ReadOnlyRemoteMounts { get; set; }

        [DataMember(Name = "remoteMountsWithPreviousWrites")]
        public MountTypeToMountCountMap RemoteMountsWithPreviousWrites { get; set; }

        [DataMember(Name = "mountedVolumeDisplayName")]
        public string MountedVolumeDisplayName { get; set; }

        [DataMember(Name = "mountedVolumeGuidName")]
        public string MountedVolumeGuidName { get; set; }

        [DataMember(Name = "mountType")]
        public MountType MountType { get; set; }
    }

    /// <summary>
    /// Plain list of RemoteMountInfo with its own collection contract name.
    /// </summary>
    [CollectionDataContract(Name = "remoteMounts")]
    public class RemoteMountInfoCollection : System.Collections.ObjectModel.Collection<RemoteMountInfo>
    {
    }
}
