/*
 * Settable description of a virtual machine: identity, memory, processors, network, operating
 * system, firmware, storage bus layout and configuration files.
 */
using Replay.Common.Contracts.Metadata.Network;
using System.Collections.Generic;
using Replay.Common.Contracts.Metadata.Storage;
using Replay.Common.Contracts.Metadata.System;

namespace Replay.Common.Contracts.Virtualization
{
    public class VirtualMachineParameters
    {
        public VirtualMachineParameters()
        {
            // ConfigurationFiles has no setter, so this is its only assignment and it is never
            // null; NetworkAdapters and DisksToStorageControllerMapping stay null until they are
            // set.
            ConfigurationFiles = new VirtualMachineConfigurationFileCollection();
        }

        public string Uuid { get; set; }
        public string Name { get; set; }

        public ulong RamMegabytes { get; set; }
        public ushort ProcessorCount { get; set; }
        public ushort CoresPerProcessor { get; set; }
        public ushort EthernetAdapterCount { get; set; }
        public NetworkAdapterCollection NetworkAdapters { get; set; }
        public OperatingSystemFamily OperatingSystemFamily { get; set; }
        public ProcessorArchitecture OperatingSystemArchitecture { get; set; }
        public BiosType SystemBiosType { get; set; }
        public bool SecureBootEnabled { get; set; }
        public StorageBusType BusType { get; set; }

        /// <summary>
        /// Maps each StorageBusType to its own list of uint values.
        /// </summary>
        public IDictionary<StorageBusType, IList<uint>> DisksToStorageControllerMapping { get; set; }

        public VirtualMachineConfigurationFileCollection ConfigurationFiles { get; }

        public bool ExtendedHypervisorNeeded { get; set; }

        /// <summary>
        /// Uses the same OperatingSystemFamily type as the OperatingSystemFamily property.
        /// </summary>
        public OperatingSystemFamily OSVersion { get; set; }

        public string AssetTag { get; set; }
        
    }
}
