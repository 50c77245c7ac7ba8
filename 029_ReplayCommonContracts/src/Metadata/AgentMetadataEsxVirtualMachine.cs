/*
 * Describes an ESX-hosted virtual machine for the Core web API. It adds tools, power, change
 * tracking, support, datastore, storage profile and snapshot flags to the generic virtual machine
 * metadata. These are serialized after the inherited members, in the order set by each member's
 * Order value.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "agentMetadataEsxVirtualMachine",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class AgentMetadataEsxVirtualMachine : AgentMetadataVirtualMachine
    {
        [DataMember(Name = "isVMToolsOk", Order = 1)]
        public bool IsVMToolsOk { get; set; }

        [DataMember(Name = "isPoweredOn", Order = 2)]
        public bool IsPoweredOn { get; set; }

        /// <summary>
        /// Derived and not serialized. A backup counts as consistent when VM tools work or the
        /// machine is off, so being powered on with tools not OK is the only case that gives false.
        /// </summary>
        public bool IsBackupConsistent => IsVMToolsOk || !IsPoweredOn;

        [DataMember(Name = "inventoryName", Order = 3)]
        public string InventoryName { get; set; }

        [DataMember(Name = "changeTrackingEnabled", Order = 4)]
        public bool ChangeTrackingEnabled { get; set; }

        [DataMember(Name = "isOperatingSystemSupported", Order = 5)]
        public bool IsOperatingSystemSupported { get; set; }

        [DataMember(Name = "isParentEsxHostVersionSupported", Order = 6)]
        public bool IsParentEsxHostVersionSupported { get; set; }

        [DataMember(Name = "hasDisksOnNfsDatastore", Order = 7)]
        public bool HasDisksOnNfsDatastore { get; set; }

        [DataMember(Name = "storageProfile", Order = 8)]
        public PbmObjectStorageProfileCollection StorageProfiles { get; set; }

        [DataMember(Name = "hasSnapshots", Order = 9)]
        public bool HasSnapshots { get; set; }
    }
}
