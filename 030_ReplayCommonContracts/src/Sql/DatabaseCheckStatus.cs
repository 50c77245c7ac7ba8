/*
 * Reports the attachability check result for one database inside an instance status: state, name,
 * failure details and skip reason. The two computed flags come from the reason strings and are not
 * data members, so receivers derive them from the deserialized text.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Common.Contracts.Sql
{
    [DataContract(Name = "databaseCheckStatus", Namespace = DataContractNamespaces.Management)]
    public class DatabaseCheckStatus
    {
        [DataMember(Name = "state")]
        public AttachabilityCheckState State { get; set; }

        [DataMember(Name = "instanceName")]
        public string DatabaseName { get; set; }

        [DataMember(Name = "failureReason")]
        public string FailureReason { get; set; }

        [DataMember(Name = "exception")]
        public ServerError FailureException { get; set; }

        [DataMember(Name = "isDatabaseFileMissed")]
        public bool IsDatabaseFileMissed { get; set; }

        [DataMember(Name = "skipReason")]
        public string SkipReason { get; set; }

        public bool IsCheckFailed
        {
            // Null and empty both mean no failure: a FailureReason of "" gives false, any other
            // text gives true.
            get { return !string.IsNullOrEmpty(FailureReason); }
        }

        public bool IsDatabaseAttachabilitySkipped
        {
            get { return !string.IsNullOrEmpty(SkipReason); }
        }
    }
}
