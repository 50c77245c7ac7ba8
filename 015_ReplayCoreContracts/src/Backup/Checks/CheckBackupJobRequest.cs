/*
 * Top-level background job request for checking a backup. It names the backup location and,
 * through CheckBackupTargets, which checks to run, serialized as "checkTargets".
 */
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Backup.Locations;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Checks
{
    [DataContract(Name = "checkBackupRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public class CheckBackupJobRequest : BackgroundJobRequest
    {
        [DataMember(Name = "location")]
        public BackupLocation Location { get; set; }

        [DataMember(Name = "checkTargets")]
        public CheckBackupTargets Targets { get; set; }

        public CheckBackupJobRequest()
        {
        }
    }
}
