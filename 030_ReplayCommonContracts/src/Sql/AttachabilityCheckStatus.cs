/*
 * Top of the attachability result tree: an overall state plus one status per instance, and each
 * instance holds per-database statuses. Instances is created empty and cannot be replaced from
 * outside.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Sql
{
    [DataContract(Name = "attachabilityCheckStatus", Namespace = DataContractNamespaces.Management)]
    public class AttachabilityCheckStatus
    {
        public AttachabilityCheckStatus()
        {
            Instances = new InstanceCheckStatusCollection();
        }

        [DataMember(Name = "state")]
        public AttachabilityCheckState State { get; set; }

        [DataMember(Name = "instances")]
        public InstanceCheckStatusCollection Instances { get; private set; }
    }
}
