using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials
{
    /// <summary>
    ///     Base class containing information required for 
    ///     administrative access to a hypervisor.
    /// </summary>
    [Serializable]
    [KnownType(typeof(EsxiAccountInformation))]
    [KnownType(typeof(HyperVAccountInformation))]
    [DataContract(
        Name = "hypervisorAccountInformation",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    [Description("Contains information about hypervisor administrator account")]
    public abstract class HypervisorAccountInformation
    {
        /// <summary>
        ///     Gets or sets the unique account ID.
        /// </summary>
        [DataMember(
            Name = "id")]
        public Guid Id { get; set; }
    }
}
