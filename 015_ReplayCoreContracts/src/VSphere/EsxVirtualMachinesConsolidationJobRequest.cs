namespace Replay.Core.Contracts.VSphere
{
    using System.Runtime.Serialization;
    using Replay.Core.Contracts.BackgroundJobs;

    /// <summary>
    /// Representation of request for esx virtual machines consolidation job.
    /// </summary>
    [DataContract(Name = "esxVirtualMachinesConsolidationJobRequest", Namespace = ManagementServiceSettings.ManagementServices)]
    public class EsxVirtualMachinesConsolidationJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// Gets or sets the simultaneous jobs count.
        /// </summary>
        /// <value>
        /// The simultaneous jobs count.
        /// </value>
        [DataMember(Name = "simultaneousJobsCount")]
        public int SimultaneousJobsCount { get; set; }
    }
}
