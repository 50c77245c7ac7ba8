/*
 * A background job request that bundles a Hyper-V server addition with auto-deploy options. The
 * constructor gives a new instance an empty server request, an empty shared-disk collection, SMB
 * server protection turned on and one parallel protection job.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Virtualization.HyperV.Protection;
using Replay.Core.Contracts.BackgroundJobs;

namespace Replay.Core.Contracts.HyperV
{
    [DataContract(Name = "addHyperVServerAgentAutoDeployJobRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class AddHyperVServerAgentAutoDeployJobRequest : BackgroundJobRequest
    {
        /// <summary>
        /// DataContractSerializer skips constructors, so on deserialization these defaults apply
        /// only through members present in the payload, and missing ones stay null, false or 0.
        /// </summary>
        public AddHyperVServerAgentAutoDeployJobRequest()
        {
            AddHyperVServerRequest = new AddHyperVServerRequest();
            AddSharedVirtualDisks = new HyperVSharedVhdxCollection();
            ProtectRelatedSmbServers = true;
            ParallelProtectVirtualMachineJobsCount = 1;
        }

        [DataMember(Name = "addHyperVServerRequest")]
        public AddHyperVServerRequest AddHyperVServerRequest { get; set; }
        [DataMember(Name = "addSharedVirtualDisks")]
        public HyperVSharedVhdxCollection AddSharedVirtualDisks { get; private set; }
        [DataMember(Name = "protectRelatedSmbServers")]
        public bool ProtectRelatedSmbServers { get; set; }
        [DataMember(Name = "parallelProtectVirtualMachineJobsCount")]
        public int ParallelProtectVirtualMachineJobsCount { get; set; }
    }
}
