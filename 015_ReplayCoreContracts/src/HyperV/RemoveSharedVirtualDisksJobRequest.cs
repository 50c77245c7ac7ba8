using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.HyperV
{
    /// <summary>
    /// Background job that removes a set of shared virtual disks from protection.
    /// </summary>
    [DataContract(Name = "removeSharedVirtualDisksJobRequest", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class RemoveSharedVirtualDisksJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "sharedVirtualDisks")]
        public HyperVSharedVhdxCollection SharedVirtualDisks { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether we want to keep tracking changes on shared virtual disks.
        /// </summary>
        [DataMember(Name = "keepTrackingChanges")]
        public bool KeepTrackingChanges { get; set; }
    }
}
