/*
 * Abstract base for the per-check child job requests. Each subclass inherits the backup location
 * it checks, serialized as "location" in the shared contract namespace.
 */
using Replay.Core.Contracts.BackgroundJobs;
using Replay.Core.Contracts.Backup.Locations;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.Backup.Checks
{
    [DataContract(Name = "checkBackupChildJobRequest", Namespace = ReplayConstants.DataContractNamespace)]
    public abstract class CheckBackupChildJobRequest : ChildBackgroundJobRequest
    {
        [DataMember(Name = "location")]
        public BackupLocation Location { get; set; }

        protected CheckBackupChildJobRequest()
        {
            
        }        
    }
}
