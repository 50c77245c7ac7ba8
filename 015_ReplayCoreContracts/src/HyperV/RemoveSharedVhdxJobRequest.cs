using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Common.Contracts.CollectionDataContracts;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.HyperV
{
    /// <summary>
    /// Child job that handles one shared disk path for the listed virtual machines.
    /// </summary>
    [DataContract(Name = "removeSharedVhdxJobRequest", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class RemoveSharedVhdxJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "virtualDiskPath")]
        public string VirtualDiskPath { get; set; }

        /// <summary>
        /// The virtual machines attached to this disk.
        /// </summary>
        [DataMember(Name = "virtualMachineIds")]
        public GuidCollection VirtualMachineIds { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we want to keep tracking changes on shared virtual disk.
        /// </summary>
        [DataMember(Name = "keepTrackingChanges")]
        public bool KeepTrackingChanges { get; set; }
    }
}
