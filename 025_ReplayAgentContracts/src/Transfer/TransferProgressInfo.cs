/*
 * Progress of a transfer: bytes moved and total expected, the current stage, a SnapshotFileScid
 * value and a server error slot, all under fixed contract member names.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Agent.Contracts.Transfer
{
    [DataContract(Name = "transferProgressInfo", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class TransferProgressInfo
    {
        [DataMember(Name = "transferred")]
        public ulong Transferred { get; set;}

        [DataMember(Name = "totalBytesToTransfer")]
        public ulong TotalBytesToTransfer { get; set; }

        [DataMember(Name = "transferStage")]
        public O3EDirectToTargetTransferStage TransferStage { get; set; }

        [DataMember(Name = "snapshotFileScid")]
        public ulong SnapshotFileScid { get; set; }

        [DataMember(Name = "error")]
        public ServerError Error { get; set; }
    }
}
