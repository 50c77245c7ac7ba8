/*
 * Progress snapshot of a self backup: bytes transferred so far, total bytes expected, the current
 * stage and an error slot, all under fixed contract member names.
 */
using System.Runtime.Serialization;
using WCFClientBase;

namespace Replay.Agent.Contracts.Transfer.SelfBackup
{
    /// <summary>
    /// Transfer progress for self backup
    /// </summary>
    [DataContract(Name = "transferProgressInfoSelfBackup", Namespace = "http://ralridor.com/management/api/2010/05")]
    public partial class TransferProgressInfoSelfBackup
    {
        [DataMember(Name = "transferred")]
        public ulong Transferred { get; set;}

        [DataMember(Name = "totalBytesToTransfer")]
        public ulong TotalBytesToTransfer { get; set; }

        [DataMember(Name = "transferStage")]
        public TransferStageSelfBackup TransferStage { get; set; }

        /// <summary>
        /// Error uses the same server error type as the rollback and transfer progress records.
        /// </summary>
        [DataMember(Name = "error")]
        public ServerError Error { get; set; }
    }
}
