/*
 * Data contract carrying the user, password and credentials account id for a network backup
 * target; only the password carries EncryptedConfigurationItem, for the configuration layer to act
 * on.
 */
using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Backup
{
    [Serializable]
    [DataContract(Name = "networkBackupCredentials", Namespace = "http://ralridor.com/management/api/2010/05")]
    public class NetworkBackupCredentials
    {
        [DataMember(Name = "user")] public string User { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "credentialsAccountId")]
        public Guid CredentialsAccountId { get; set; }
    }
}
