/*
 * Serializable data contract for one stored credentials account: an identifier, a BaseCredentials
 * object, a description, a modification time and a usage count. The Order values fix the sequence
 * of members on the wire.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Metadata;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Core.Contracts.CredentialsVault
{
    [DataContract(Name = "credentialsAccount", Namespace = ProvisioningNamespaces.ApiNamespace)]
    [Serializable]
    public class CredentialsAccount
    {
        /// <summary>
        /// Only this constructor sets Credentials to a fresh BaseCredentials; the data contract
        /// serializer does not run constructors, so a deserialized account holds whatever the
        /// payload supplied.
        /// </summary>
        public CredentialsAccount()
        {
            Credentials = new BaseCredentials();
        }

        [DataMember(Name = "id", Order = 1)]
        public Guid Id { get; set; }

        [DataMember(Name = "credentials", Order = 2)]
        public BaseCredentials Credentials { get; set; }
        
        [DataMember(Name = "description", Order = 3)]
        public string Description { get; set; }
        
        [DataMember(Name = "lastModifiedTimestamp", Order = 4)]
        public DateTime LastModifiedTimestamp { get; set; }
        
        [RegistrySerializerIgnore]
        [DataMember(Name = "usageCount", Order = 5)]
        public int UsageCount { get; set; }
    }
}
