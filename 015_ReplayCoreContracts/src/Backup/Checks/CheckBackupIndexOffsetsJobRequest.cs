/*
 * Request for the index-offsets check of a backup. It adds no members to the location inherited
 * from CheckBackupChildJobRequest.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Checks
{
    [DataContract(Name = "checkBackupIndexOffsetsJobRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public class CheckBackupIndexOffsetsJobRequest : CheckBackupChildJobRequest
    {  
        public CheckBackupIndexOffsetsJobRequest()
        {
        }
    }
}
