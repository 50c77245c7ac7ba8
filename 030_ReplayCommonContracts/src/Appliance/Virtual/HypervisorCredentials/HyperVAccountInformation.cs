using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Appliance.Virtual.HypervisorCredentials
{
    /// <summary>
    ///     Contains encapsulates administrator account settings for a Hyper-V server.
    /// </summary>
    [Serializable]
    [DataContract(
        Name = "hyperVAccoutInformation",
        Namespace = "http://ralridor.com/management/api/2010/05")]
    public sealed class HyperVAccountInformation
        : HypervisorAccountInformation
    {
        #region .   Constructors    .
        /// <summary>
        ///     Initializes a new instance of the <see cref="HyperVAccountInformation"/> class.
        /// </summary>
        public HyperVAccountInformation()
        {
            // 0 is the explicit default port here. What 0 means when connecting is decided by the
            // code that uses this port.
            Port = 0;
        }
        #endregion

        /// <summary>
        /// Gets or sets the Hyper-V server address.
        /// </summary>
        [DataMember(
            Name = "hyperVServerAddress")]
        public string HyperVServerAddress { get; set; }

        /// <summary>
        /// Gets or sets the port number for Hyper-V remote management connection
        /// </summary>
        [DataMember(
            Name = "port")]
        public uint Port { get; set; }

        /// <summary>
        ///     Gets or sets the user used to login.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(
            Name = "userName")]
        public string UserName { get; set; }

        /// <summary>
        ///     Gets or sets the password.
        /// </summary>
        [EncryptedConfigurationItem]
        [DataMember(
            Name = "password")]
        public string Password { get; set; }
    }
}
