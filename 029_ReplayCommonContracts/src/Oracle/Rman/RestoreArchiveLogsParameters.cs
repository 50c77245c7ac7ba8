/*
 * RMAN arguments for restoring archive logs within a sequence range. The bounds object is not
 * created here, so it is null until it is set.
 */
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Oracle.Rman
{
    [DataContract(Name = "restoreArchiveLogsParameters", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RestoreArchiveLogsParameters : RmanArguments
    {
        [DataMember(Name = "logSequenceBounds")]
        public ArchiveLogSequenceBounds LogSequenceBounds { get; set; }
    }
}
