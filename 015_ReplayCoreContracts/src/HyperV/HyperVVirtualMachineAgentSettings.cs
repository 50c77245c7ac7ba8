/*
 * Defines per-agent Hyper-V protection settings, plus a collection type so a list of them
 * serializes under its own contract name. Each entry pairs an agent id with a snapshot
 * configuration and a flag for saving configuration files.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Core.Contracts.HyperV
{
    [CollectionDataContract(Name = "hyperVVirtualMachineAgentSettingsCollection", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class HyperVVirtualMachineAgentSettingsCollection : System.Collections.ObjectModel.Collection<HyperVVirtualMachineAgentSettings>
    {
    }

    [DataContract(Name = "hyperVVirtualMachineAgentSettings", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class HyperVVirtualMachineAgentSettings
    {
        /// <summary>
        /// The wire name keeps a capital A, unlike the camel-case names of the other members, so
        /// clients must send it exactly as written.
        /// </summary>
        [DataMember(Name = "AgentId")]
        public Guid AgentId { get; set; }

        [DataMember(Name = "hyperVSnapshotConfiguration")]
        public HyperVSnapshotConfiguration HyperVSnapshotConfiguration { get; set; }

        [DataMember(Name = "saveConfigurationFiles")]
        public bool SaveConfigurationFiles { get; set; }
    }
}
