/*
 * Holds the Hyper-V settings exchanged as a data contract: the nightly job settings, how many
 * virtual-machine protect jobs may run in parallel, and the timeout for reading metadata.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "hyperVConfiguration", Namespace = Namespaces.DataContract)]
    [SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    [Serializable]
    public class HyperVConfiguration
    {
        /// <summary>
        /// Defaults are one parallel protect job and a five-minute metadata timeout.
        /// DataContractSerializer does not run constructors, so members missing from a payload stay
        /// null or zero.
        /// </summary>
        public HyperVConfiguration()
        {
            this.NightlyJobsSettings = new HyperVNightlyJobsSettings();
            this.ParallelProtectVirtualMachineJobsCount = 1;
            this.GetMetadataTimeout = new TimeSpan(0, 5, 0);
        }

        [DataMember(Name = "hyperVNightlyJobsSettings")]
        public HyperVNightlyJobsSettings NightlyJobsSettings { get; set; }

        [DataMember(Name = "parallelProtectVirtualMachineJobsCount")]
        public int ParallelProtectVirtualMachineJobsCount { get; set; }

        [DataMember(Name = "getMetadataTimeout")]
        public TimeSpan GetMetadataTimeout { get; set; }
    }
}
