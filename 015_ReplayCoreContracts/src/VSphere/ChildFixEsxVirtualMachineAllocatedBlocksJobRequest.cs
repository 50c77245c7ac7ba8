using System;
using System.Linq;
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents data, necessary for ChildFixEsxVirtualMachineAllocatedBlocksJob object
    /// </summary>
    [DataContract(Name = "childFixEsxVirtualMachineAllocatedBlocksJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class ChildFixEsxVirtualMachineAllocatedBlocksJobRequest : ChildBackgroundJobRequest
    {
        /// <summary>
        /// Gets ESX virtual machine agent ID
        /// </summary>
        public Guid EsxAgentId => AgentIds.Single();
    }
}
