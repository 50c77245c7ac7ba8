namespace Replay.Core.Contracts.RecoveryPoints
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The reply carries only the job that does the deletion.
    /// </summary>
    [DataContract(Name = "deleteRecoveryPointsResponse", Namespace = ReplayDataContractNamespace.Value)]
    public class DeleteRecoveryPointsResponse
    {
        #region Properties

        /// <summary>
        /// Used to follow the deletion job after the call returns.
        /// </summary>
        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }

        #endregion
    }
}
