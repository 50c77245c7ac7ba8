/*
 * Abstract base for appliance component health: it holds a status and its description, and each
 * subclass names its component through Component.
 */
using System.Runtime.Serialization;
using System.ComponentModel;

namespace Replay.Core.Contracts.Appliance.Health
{
    /// <summary>
    /// KnownType lets the serializer read either subclass wherever this base type is declared.
    /// </summary>
    [DataContract(Name = "healthStatusBase", Namespace = "http://ralridor.com/management/api/2010/05")]
    [KnownType(typeof(ProvisioningHealthStatus))]
    [KnownType(typeof(HypervisorStorageHealthStatus))]
    [Description("Base contract for Appliance components statuses")]
    public abstract class HealthStatusBase
    {
        /// <summary>
        /// The status of the component
        /// </summary>
        [DataMember(Name = "status")]
        [Description("Component status")]
        public HealthStatus Status { get; set; }
        
        /// <summary>
        /// A user-friendly description of the status
        /// </summary>
        [DataMember(Name = "statusDescription")]
        [Description("The reason for the status to be the way it is")]
        public string StatusDescription { get; set; }

        /// <summary>
        /// Not a DataMember, so it is never serialized. After a round trip it comes from the
        /// concrete type's override.
        /// </summary>
        public abstract HealthStatusComponentType Component { get; }
    }
}
