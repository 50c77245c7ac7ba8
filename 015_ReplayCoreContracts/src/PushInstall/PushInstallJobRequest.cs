/*
 * Job request to push-install onto several machines. It holds the machine list, how many jobs may
 * run at once and an optional cluster to add.
 */
using System.Runtime.Serialization;
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Clusters;

namespace Replay.Core.Contracts.PushInstall
{
    [DataContract(Name = "pushInstallJobRequest", Namespace = XmlIds.SchemaNamespace)]
    public class PushInstallJobRequest : BackgroundJobRequest
    {
        public PushInstallJobRequest()
        {
            // Machines is created here and has a private setter, but the data contract serializer
            // can still assign it, so a payload missing the element leaves it null.
            Machines = new PushInstallMachinesCollection();
        }

        [DataMember(Name = "simultaneousJobsCount")]
        public int SimultaneousJobsCount { get; set; }

        [DataMember(Name = "pushInstallMachinesCollection")]
        public PushInstallMachinesCollection Machines { get; private set; }

        [DataMember(Name = "addClusterRequest")]
        public AddClusterRequest AddClusterRequest { get; set; }
    }
}
