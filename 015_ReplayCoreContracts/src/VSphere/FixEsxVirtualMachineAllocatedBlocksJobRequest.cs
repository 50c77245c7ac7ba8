using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.VSphere
{
    /// <summary>
    /// Represents data, necessary for FixEsxVirtualMachineAllocatedBlocksJob job object
    /// </summary>
    [DataContract(Name = "fixEsxVirtualMachineAllocatedBlocksJobRequest", Namespace = "http://backupvendor.example/management/api/2010/05")]
    public class FixEsxVirtualMachineAllocatedBlocksJobRequest :BackgroundJobRequest
    {
    }
}
