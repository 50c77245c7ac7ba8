/*
 * Holds the protection settings for one Hyper-V virtual machine, serializable both as a data
 * contract and through the runtime serializer. The constructor sets only the checkpoint mode and
 * an empty known-volume collection. The VM id stays Guid.Empty, and every flag stays false.
 * OSVersion and OSArchitecture hold the enum value 0 until they are set. Deserializing through
 * DataContractSerializer skips the constructor, so members missing from the payload stay at those
 * zero defaults rather than the constructed ones.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Core.Contracts.HyperV.SettingsConfiguration
{
    [Serializable]
    [DataContract(Name = "hyperVVirtualMachineProtectionSettings", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AgentHyperVVirtualMachineProtectionSettings
    {
        public AgentHyperVVirtualMachineProtectionSettings()
        {
            // Checkpoint handling starts at the unset default, TryCreateVssSnapshot, until it is
            // configured.
            HyperVSnapshotConfiguration = HyperVSnapshotConfiguration.TryCreateVssSnapshot;
            // Starts with an empty collection so known volume names can be added without a null
            // check.
            KnownVolumeNames = new VolumeNameCollection();
        }

        [DataMember(Name = "hyperVSnapshotConfiguration")]
        public HyperVSnapshotConfiguration HyperVSnapshotConfiguration { get; set; }
        [DataMember(Name = "isAutoProtected")]
        public bool IsAutoProtected { get; set; }
        [DataMember(Name = "isRequiredNodeProtection")]
        public bool IsRequiredNodeProtection { get; set; }
        [DataMember(Name = "virtualMachineId")]
        public Guid VirtualMachineId { get; set; }

        [DataMember(Name = "knownVolumeNames")]
        public VolumeNameCollection KnownVolumeNames { get; set; }
        [DataMember(Name = "osVersion")]
        public OperatingSystemFamily OSVersion { get; set; }
        /// <summary>
        /// Both this flag and saveConfigurationFiles default to false.
        /// </summary>
        [DataMember(Name = "allowVhdDisksSupport")]
        public bool AllowVhdDisksSupport { get; set; }
        [DataMember(Name = "osArchitecture")]
        public ProcessorArchitecture OSArchitecture { get; set; }
        [DataMember(Name = "saveConfigurationFiles")]
        public bool SaveConfigurationFiles { get; set; }
    }
}
