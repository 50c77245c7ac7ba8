/*
 * Reports the attachability check for one SQL instance and the per-database results within it, as
 * the middle level between AttachabilityCheckStatus and DatabaseCheckStatus. Databases is created
 * empty and has a private setter.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Sql
{
    [DataContract(Name = "instanceCheckStatus", Namespace = DataContractNamespaces.Management)]
    public class InstanceCheckStatus
    {
        public InstanceCheckStatus()
        {
            Databases = new DatabaseCheckStatusCollection();
        }

        [DataMember(Name = "state")]
        public AttachabilityCheckState State { get; set; }

        [DataMember(Name = "instanceName")]
        public string InstanceName { get; set; }

        [DataMember(Name = "failureReason")]
        public string FailureReason { get; set; }

        [DataMember(Name = "exception")]
        public ServerError FailureException { get; set; }

        [DataMember(Name = "databases")]
        public DatabaseCheckStatusCollection Databases { get; private set; }

        public bool IsCheckFailed
        {
            // As in the database status, a null or empty reason means the check did not fail.
            get { return !string.IsNullOrEmpty(FailureReason); }
        }
    }
}
