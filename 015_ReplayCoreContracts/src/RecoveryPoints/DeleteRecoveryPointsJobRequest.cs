/*
 * A request to delete recovery points for an agent. It adds a recovery point id and an incremental
 * flag to the inherited delete options.
 */
namespace Replay.Core.Contracts.RecoveryPoints
{
    using System.Runtime.Serialization;

    [DataContract(Name = "deleteRecoveryPointsForAgentJobRequest", Namespace = ReplayDataContractNamespace.Value)]
    public class DeleteRecoveryPointsJobRequest : DeleteWithOptionalCleaningRecoveryPointsRequest
    {
        #region Properties

        /// <summary>
        /// Recovery Point ID, same as in DataProtection.
        /// </summary>
        [DataMember(Name = "recoveryPointId")]
        public string RecoveryPointId { get; set; }

        /// <summary>
        /// Non-nullable, so it is always serialized. It is false unless the caller or the payload
        /// sets it.
        /// </summary>
        [DataMember(Name="skipIncremental")]
        public bool SkipIncremental { get; set; }

        #endregion
    }
}
