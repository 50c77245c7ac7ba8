namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The id of the rollback job that was started.
    /// </summary>
    [DataContract(Name = "startRollbackResponse", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class StartRollbackResponse
    {
        [DataMember(Name = "jobId")]
        public Guid JobId { get; set; }
    }
}
