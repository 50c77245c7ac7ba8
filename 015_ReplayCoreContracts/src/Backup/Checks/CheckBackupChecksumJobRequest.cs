/*
 * Request for the checksum check of a backup. It adds no members to the location inherited from
 * CheckBackupChildJobRequest.
 */
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Checks
{
    [DataContract(Name = "checkBackupChecksumJobRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public class CheckBackupChecksumJobRequest : CheckBackupChildJobRequest
    {
        public CheckBackupChecksumJobRequest()
        {
            
        }        
    }
}
