using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;

namespace Replay.Core.Contracts.HyperV
{
    /// <summary>
    /// The contract name is the same as the one on HyperVVirtualMachineAgentSettingsCollection in
    /// the same namespace, so a renaming here changes what the wire element is called.
    /// </summary>
    [DataContract(Name = "hyperVVirtualMachineAgentSettingsCollection", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class HyperVSharedVhdxUnprotectRequest
    {
        [DataMember(Name = "hyperVClusterAgentId")]
        public string HyperVClusterAgentId { get; set; }

        [DataMember(Name = "sharedVirtualDisks")]
        public HyperVSharedVhdxCollection SharedVirtualDisks { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we want to keep tracking changes on shared virtual disks.
        /// </summary>
        [DataMember(Name = "keepTrackingChanges")]
        public bool KeepTrackingChanges { get; set; }
    }
}
