namespace Replay.Core.Contracts.Rollback
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// The machine that a rollback writes to.
    /// </summary>
    [DataContract(Name = "rollbackTarget", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class RollbackTarget
    {
        [DataMember(Name = "agentId")]
        public Guid AgentId { get; set; }
    }
}
