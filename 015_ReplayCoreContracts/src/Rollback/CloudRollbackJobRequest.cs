namespace Replay.Core.Contracts.Rollback
{
    using System.Runtime.Serialization;

    /// <summary>
    /// A rollback from a recovery point that is stored in the cloud.
    /// </summary>
    [DataContract(Name = "cloudRollbackRequest", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class CloudRollbackJobRequest : RollbackJobRequest
    {
    }
}
