/*
 * Base progress record for one part of a rollback: running and finished flags, total and restored
 * byte counts, and a failure reason. The KnownType list lets the disk, volume and configuration
 * subclasses be carried in fields declared as this base type.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Agent.Contracts.Rollback
{
    [KnownType(typeof(DiskRollbackStatus))]
    [KnownType(typeof(VolumeRollbackStatus))]
    [KnownType(typeof(ConfigurationRollbackStatus))]
    [DataContract(Name = "childRollbackStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ChildRollbackStatus
    {
        [DataMember(Name = "failureReason")]
        public ServerError FailureReason { get; set; }

        [DataMember(Name = "isRunning")]
        public bool IsRunning { get; set; }

        [DataMember(Name = "isFinished")]
        public bool IsFinished { get; set; }

        [DataMember(Name = "totalBytesToRestore")]
        public ulong TotalBytesToRestore { get; set; }

        [DataMember(Name = "bytesRestoredSoFar")]
        public ulong BytesRestoredSoFar { get; set; }
    }
}
