/*
 * Base state record holding a job id string; the property is virtual so derived state types can
 * override it.
 */
namespace Cloud.DRaaS.Common.Contracts.StatePersistence
{
    using System.Runtime.Serialization;

    [DataContract(Name = "PersistedState", Namespace = Core.CoreConstants.DataContractNamespace)]
    public class PersistedState
    {
        [DataMember(EmitDefaultValue = false)]
        public virtual string JobId { get; set; }
    }
}
