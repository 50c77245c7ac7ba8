using System;
using System.Runtime.Serialization;

namespace Replay.Core.Contracts.CredentialsVault
{
    /// <summary> Connected system between credentials and owner </summary>
    [DataContract(Namespace = GlobalConstants.Namespace, Name = "credentialsAccountConnectedSystem")]
    public class CredentialsAccountConnectedSystem
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        /// <summary> Name of system where credentials is owned </summary>
        [DataMember(Name = "systemName", Order = 1)]
        public string SystemName { get; set; }

        /// <summary> Type of system where credentials is owned </summary>
        [DataMember(Name = "systemType", Order = 2)]
        public CredentialsAccountConnectedSystemType SystemType { get; set; }

        /// <summary> Name of account which owns this credentials </summary>
        [DataMember(Name = "credentialsOwnerName", Order = 3)]
        public string CredentialsOwnerName { get; set; }

        /// <summary> Unique identifier for account which owns this credentials </summary>
        [DataMember(Name = "credentialsOwnerId", Order = 4)]
        public Guid CredentialsOwnerId { get; set; }
    }
}
