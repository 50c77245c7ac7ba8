using System.Runtime.Serialization;
using DatabaseClient.Contracts.Attributes;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Metadata;

namespace Replay.Common.Contracts.Virtualization.HyperV.Protection
{
    /// <summary>
    /// Contains a metadata of changed Hyper-V virtual machine
    /// </summary>
    [DatabaseSerializable(DatabaseGroup = "HyperVVirtualMachineStateMetadataCache")]
    [DataContract(Namespace = MasterProtocol.Namespace, Name = "hyperVVirtualMachineStateMetadata")]
    public class HyperVVirtualMachineStateMetadata
    {
        /// <summary>
        /// Constructor that initializes the StorageMetadata
        /// </summary>
        public HyperVVirtualMachineStateMetadata()
        {
            // Data contract deserialization does not run this constructor, so a deserialized
            // instance can still have a null StorageMetadata. The data member Order values fix the
            // element order in the serialized form. AgentId is both the index field and the table
            // key, so its wire and key names ("agentId") must stay in step with stored records.
            StorageMetadata = new HyperVVirtualMachineStorageMetadata();
        }

        /// <summary>
        /// Gets or sets storage metadata for Umc container's Virtual Machine metadata item
        /// </summary>
        /// <remarks>
        /// Serialized to blob
        /// </remarks>
        [SerializeToBlob]
        [DataMember(Name = "storageMetadata", Order = 1)]
        // In case of changes, make sure to ensure old existing metadata can be read back successfully by the new persister.
        // That means that nullable fields must have DefaultValue attribute and all references should have Do not Serialize on fail attribute if the data is critical.
        public HyperVVirtualMachineStorageMetadata StorageMetadata { get; set; }

        /// <summary>
        /// Gets or sets os caption
        /// </summary>
        [DataMember(Name = "osCaption", Order = 2)]
        public string OSCaption { get; set; }

        /// <summary>
        /// Gets or sets os path
        /// </summary>
        [DataMember(Name = "osPath", Order = 3)]
        public string OSPath { get; set; }

        /// <summary>
        /// Gets or sets os version
        /// </summary>
        [DataMember(Name = "osVersion", Order = 4)]
        public OperatingSystemFamily OSVersion { get; set; }

        /// <summary>
        /// Gets or sets os architecture
        /// </summary>
        [DataMember(Name = "osArchitecture", Order = 5)]
        public ProcessorArchitecture OSArchitecture { get; set; }

        /// <summary>
        /// Gets or sets machine id
        /// </summary>
        [IndexField]
        [TableKey(KeyName = "agentId")]
        [DataMember(Name = "agentId", Order = 6)]
        public string AgentId { get; set; }

        /// <summary>
        /// Gets or sets VM generation.
        /// </summary>
        [DataMember(Name = "generation", Order = 7)]
        public int Generation { get; set; }

        /// <summary>
        /// Gets or sets VM machine state
        /// </summary>
        [DataMember(Name = "machineState", Order = 8)]
        public HyperVVirtualMachineState MachineState { get; set; }

        /// <summary>
        /// Gets or sets a snapshots type currently exist in VM
        /// </summary>
        [DataMember(Name = "snapshotsType", Order = 9)]
        public UserSnapshotType SnapshotsType { get; set; }
    }
}
