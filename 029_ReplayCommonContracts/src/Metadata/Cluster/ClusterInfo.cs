/*
 * Extends the cluster summary with full cluster detail: backup state, default network role, node
 * limit, shared volumes root, networks, network interfaces, quorum resources and resource groups.
 * ClusterMetadata casts its ClusterInfo to this type, so metadata that carries only a summary
 * cannot be read through it.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata.Cluster
{
    [DataContract(Name = "cluster", Namespace = "http://contracts.example/management/api/2010/05")]
    public class ClusterInfo : ClusterSummaryInfo
    {
        /// <summary>
        /// Every collection starts empty, so an object built in code can be filled without null
        /// checks. DataContractSerializer skips constructors, so a deserialized instance holds only
        /// what the payload supplies.
        /// </summary>
        public ClusterInfo()
        {
            NetworkInterfaces = new ClusterNetworkInterfaceCollection();
            Networks = new ClusterNetworkCollection();
            QuorumResources = new ClusterResourceCollection();
            Resources = new ClusterResourceCollection();
            Groups = new ClusterResourceGroupCollection();

        }

        [DataMember(Order = 1)]
        public bool BackupInProgress { get; set; }

        [DataMember(Order = 2)]
        public DefaultNetworkRole DefaultNetworkRole { get; set; }

        [DataMember(Order = 7)]
        public UInt32 MaxNumberOfNodes { get; set; }

        /// <summary>
        /// This is written under the member name QuorumPath, while the base QuorumPath property is
        /// written as QuorumPathNew. The attribute only warns, so the property still compiles and
        /// serializes.
        /// </summary>
        [Obsolete("use QuorumPath. It is for compatibility with 5.3.6")]
        [DataMember(Order = 8, Name = "QuorumPath")]
        public string QuorumPathOld { get; set; }

        [Obsolete("use QuorumType. It is for compatibility with 5.3.6")]
        [DataMember(Order = 9, Name = "QuorumType")]
        public string QuorumTypeOld { get; set; }

        [DataMember(Order = 11)]
        public string SharedVolumesRoot { get; set; }

        [DataMember(Order = 12)]
        public ClusterNetworkInterfaceCollection NetworkInterfaces { get; set; }

        [DataMember(Order = 13)]
        public ClusterNetworkCollection Networks { get; set; }

        [DataMember(Order = 14)]
        public ClusterResourceCollection QuorumResources { get; set; }

        [DataMember(Order = 16)]
        public ClusterResourceGroupCollection Groups { get; set; }

    }
}
