/*
 * Is the abstract base for all provider credentials. Its KnownType list lets a data-contract
 * serializer accept any of the six listed subclasses wherever CloudCredentials is declared, such
 * as CloudAccount.Credentials.
 */
using System;
using System.Runtime.Serialization;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "cloudCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [KnownType(typeof(AmazonCredentials))]
    [KnownType(typeof(OpenStackCredentials))]
    [KnownType(typeof(WindowsAzureCredentials))]
    [KnownType(typeof(GoogleCredentials))]
    [KnownType(typeof(WindowsAzureResourceManagerCredentials))]
    [KnownType(typeof(RackspaceCredentials))]
    [Serializable]
    public abstract class CloudCredentials
    {
        public abstract void ClearAccountSensitiveInformation();

        public abstract void RestoreAccountSensitiveInformation(CloudCredentials source);
    }
}
