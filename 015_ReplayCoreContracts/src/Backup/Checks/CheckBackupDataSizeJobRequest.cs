/*
 * Request for the data-size check of a backup. Its wire contract name,
 * "checkBackupDataSizeRequest", drops the "Job" found in the class name.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Checks
{
    [DataContract(Name = "checkBackupDataSizeRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public class CheckBackupDataSizeJobRequest : CheckBackupChildJobRequest
    {        
        public CheckBackupDataSizeJobRequest()
        {
            
        }        
    }
}
