/*
 * Describes a Hyper-V virtual machine for the Core web API. None of its data members set Order, so
 * the serializer writes them after the inherited members in alphabetical order of their names. The
 * version is stored as a string on the base class and exposed here as a parsed Version.
 */
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;

using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Metadata
{
    [DataContract(
            Name = "agentMetadataHyperVVirtualMachine",
            Namespace = ServiceCommunicationNamespaces.CoreWebApiNamespace)]
    public class AgentMetadataHyperVVirtualMachine : AgentMetadataVirtualMachine
    {
        [DataMember(Name = "generation")]
        public int Generation { get; set; }

        [DataMember(Name = "isSupportedVersion")]
        public bool IsOperatingSystemSupported { get; set; }

        [DataMember(Name = "virtualMachineId")]
        public Guid VirtualMachineId { get; set; }

        [DataMember(Name = "machineState")]
        public HyperVVirtualMachineState MachineState { get; set; }

        [DataMember(Name = "isSharedVhdxOnMachine")]
        public bool IsSharedVhdxOnMachine { get; set; }

        [DataMember(Name = "vhdSetsPaths")]
        public StringCollection VhdSetsPaths { get; set; }

        [DataMember(Name = "integrationServicesOk")]
        public bool IntegrationServicesOk { get; set; }

        [DataMember(Name = "relatedRemoteServers")]
        public StringCollection RelatedRemoteServers { get; set; }

        [DataMember(Name = "VhdsPaths")]
        public StringCollection VhdsPaths { get; set; }

        /// <summary>
        /// Not serialized. This is true when integration services are OK or when the machine is in
        /// any state other than Running.
        /// </summary>
        public bool IsBackupConsistent => IntegrationServicesOk || MachineState != HyperVVirtualMachineState.Running;

        /// <summary>
        /// Hides the base string property with new, so code holding a base-typed reference still
        /// sees the raw string. For example, "8.0" reads back as Version 8.0, while an unparsable
        /// or empty string reads as null.
        /// </summary>
        public new Version VirtualMachineVersion
        {
            get
            {
                Version version;
                return Version.TryParse(base.VirtualMachineVersion, out version)
                        ? version
                        : null;
            }
            set
            {
                // Null is stored as an empty string, which the getter turns back into null.
                base.VirtualMachineVersion = value != null
                        ? value.ToString()
                        : string.Empty;
            }
        }

        [DataMember(Name = "snapshotsType")]
        public UserSnapshotType SnapshotsType { get; set; }
    }
}
