/*
 * Rollback status for the configuration part, adding no fields to the inherited progress record.
 */
using System.Runtime.Serialization;

namespace Replay.Agent.Contracts.Rollback
{
    [DataContract(Name = "configurationRollbackStatus", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class ConfigurationRollbackStatus : ChildRollbackStatus
    {
    }
}
