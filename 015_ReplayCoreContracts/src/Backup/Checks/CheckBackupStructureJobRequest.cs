/*
 * Request for the structure check of a backup. Its wire name, "checkBackupStructureRequest", drops
 * "Job" from the class name.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Checks
{
    [DataContract(Name = "checkBackupStructureRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public class CheckBackupStructureJobRequest : CheckBackupChildJobRequest
    {
        public CheckBackupStructureJobRequest()
        {
        }
    }
}
