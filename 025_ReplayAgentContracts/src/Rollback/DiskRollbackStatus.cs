/*
 * Per-disk rollback progress: the inherited byte counts, flags and failure reason, plus the target
 * disk and a source disk name.
 */
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata.Storage;

namespace Replay.Agent.Contracts.Rollback
{
    [DataContract(Name = "diskRollbackStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class DiskRollbackStatus : ChildRollbackStatus
    {
        [DataMember(Name = "disk")]
        public DiskName Disk { get; set; }

        [DataMember(Name = "sourceDiskName")]
        public string SourceDiskName { get; set; }
    }
}
