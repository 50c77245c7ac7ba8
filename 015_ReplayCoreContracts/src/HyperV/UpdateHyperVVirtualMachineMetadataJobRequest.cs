/*
 * Requests a child background job for the stored Hyper-V metadata of a single virtual machine,
 * identified by name rather than by id.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Replay.Core.Contracts.Agents;
using Replay.Core.Contracts.BackgroundJobs;

using Replay.Common.Contracts.Virtualization.HyperV;

namespace Replay.Core.Contracts.HyperV
{
    /// <summary>
    /// The parent-job linkage comes from ChildBackgroundJobRequest; only the machine name is added
    /// here.
    /// </summary>
    [DataContract(Name = "updateHyperVVirtualMachineMetadataJobRequest", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    public class UpdateHyperVVirtualMachineMetadataJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "virtualMachineName")]
        public string VirtualMachineName { get; set; }
    }
}
