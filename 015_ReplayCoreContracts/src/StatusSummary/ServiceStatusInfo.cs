/*
 * Pairs a ServiceStatus value with a message text; the contract name is serviceStatus rather than
 * the class name.
 */
namespace Replay.Core.Contracts.StatusSummary
{
    using System.Runtime.Serialization;

    [DataContract(Name = "serviceStatus", Namespace = Namespaces.ReplayCoreTypesNamespace)]
    public class ServiceStatusInfo
    {
        [DataMember(Name = "status")]
        public ServiceStatus Status
        {
            get;
            set;
        }
        
        [DataMember(Name = "message")]
        public string Message
        {
            get;
            set;
        }
    }
}
