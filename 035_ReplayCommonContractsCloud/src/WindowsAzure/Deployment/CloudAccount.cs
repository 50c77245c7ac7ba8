/*
 * Ties a set of cloud credentials to an account ID, display name, cloud type and account metadata,
 * and derives from the type and metadata whether archiving is available.
 */
using System;
using System.Runtime.Serialization;
using Replay.Common.Contracts.Cloud.Credentials;
using Replay.Common.Contracts.Cloud.Metadata;

namespace Replay.Common.Contracts.Cloud.WindowsAzure.Deployment
{
    [DataContract(Name = "cloudAccount", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class CloudAccount
    {
        [DataMember(Name = "credentials")]
        public CloudCredentials Credentials { get; set; }

        [DataMember(Name = "accountId")]
        public Guid AccountId { get; set; }

        [DataMember(Name = "displayName")]
        public string DisplayName { get; set; }

        [DataMember(Name = "cloudType")]
        public CloudType CloudType { get; set; }

        [DataMember(Name = "accountMetadata")]
        public AccountMetadata AccountMetadata { get; set; }

        /// <summary>
        /// An Azure account allows archiving only when its metadata is AzureAccountMetadata with
        /// IsPremiumStorageAccount not true; missing or other metadata forbids it. WindowsAzureRM
        /// never allows archiving, and every other type always does.
        /// </summary>
        public bool IsArchiveAvailable
        {
            get
            {
                switch (CloudType)
                {
                    case CloudType.WindowsAzure:
                        {
                            var account = AccountMetadata as AzureAccountMetadata;
                            return account != null && account.IsPremiumStorageAccount != true;
                        }
                    case CloudType.WindowsAzureRM:
                        {
                            return false;
                        }
                    default:
                        {
                            return true;
                        }
                }
            }
        }
    }
}
