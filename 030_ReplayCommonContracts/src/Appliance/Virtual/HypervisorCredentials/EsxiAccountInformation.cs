using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials
{
    /// <summary>
    /// Contains encapsulates administrator account settings for an ESXi server.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "esxiAccountInformation",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class EsxiAccountInformation
        : HypervisorAccountInformation
    {
        /// <summary>
        ///     Gets or sets the username.
        /// </summary>
        [DataMember(
            Name = "username")]
        public string UserName { get; set; }
        
        /// <summary>
        ///     Gets or sets the password.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(
            Name = "password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the vCenter server name where auto discovered ESXi server is managed with managed reference. 
        /// </summary>
        [DataMember(
            Name = "vcenterhost")]
        public string VcenterHost { get; set; }

        /// <summary>
        /// Gets or sets the vCenter server port where auto discovered ESXi server is managed with managed reference. 
        /// </summary>
        [DataMember(
            Name = "vcenterport")]
        public int VcenterPort { get; set; }
    }
}
