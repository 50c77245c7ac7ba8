namespace Replay.Common.Contracts.NetVaultClient
{
    using System;
    using System.Runtime.Serialization;

    using Replay.ServiceHost.Contracts.Configuration;

    /// <summary>
    /// Authentication data required to connect to a remote NetVault service.
    /// </summary>
    [Serializable]
    [DataContract(Name = "netVaultCredentials", Namespace = ContractNamespace.V_2010_05)]
    public class NetVaultCredentials
    {
            /// <summary>
            /// Gets or sets a user name which is required to connect to the remote service.
            /// </summary>
            [DataMember(Name = "userName")]
            public string UserName { get; set; }

            /// <summary>
            /// Gets or sets a password.
            /// </summary>
            [EncryptedConfigurationItem]
            [DataMember(Name = "password")]
            public string Password { get; set; }

            /// <summary>
            /// Gets or sets a port which is used to connect to a NetVault service.
            /// </summary>
            [DataMember(Name = "port")]
            public int Port { get; set; }

            /// <summary>
            /// Gets or sets a value that indicates whether to use a secure connection to a NetVault service.
            /// </summary>
            [DataMember(Name = "useSecureConnection")]
            public bool UseSecureConnection { get; set; }
    }
}
