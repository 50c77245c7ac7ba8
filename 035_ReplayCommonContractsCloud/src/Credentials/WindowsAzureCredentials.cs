/*
 * Holds Azure storage-account credentials: protocol, account name, a key marked for encrypted
 * storage, and an endpoint suffix serialized as azureRegion. Only the key is cleared and restored.
 * Equality and hashing use the name, key and protocol.
 */
using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "windowsAzureCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class WindowsAzureCredentials : CloudCredentials
    {
        /// <summary>
        /// Defaults the protocol to the plain http scheme string; the other constructor takes any
        /// protocol text without checking it.
        /// </summary>
        public WindowsAzureCredentials()
        {
            Protocol = Uri.UriSchemeHttp;
        }

        public WindowsAzureCredentials(string protocol)
        {
            Protocol = protocol;
        }

        [DataMember(Name = "protocol")]
        public string Protocol { get; set; }

        [DataMember(Name = "accountName")]
        public string AccountName { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "accountKey")]
        public string AccountKey { get; set; }

        /// <summary>
        /// Serialized as azureRegion although the property is named EndpointSuffix; the data-member
        /// name, not the property name, fixes the wire form.
        /// </summary>
        [DataMember(Name = "azureRegion")]
        public string EndpointSuffix { get; set; }

        public override void ClearAccountSensitiveInformation()
        {
            AccountKey = null;
        }

        public override void RestoreAccountSensitiveInformation(CloudCredentials source)
        {
            // Leaves everything as is unless the source is WindowsAzureCredentials and this key is
            // null or empty; in that case the source key is copied.
            var waSource = source as WindowsAzureCredentials;

            if (waSource == null)
            {
                return;
            }

            if (string.IsNullOrEmpty(AccountKey))
            {
                AccountKey = waSource.AccountKey;
            }
        }

        public override string ToString()
        {
            return AccountName;
        }

        public override bool Equals(object obj)
        {
            var toCompare = obj as WindowsAzureCredentials;

            if (toCompare == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return string.Equals(AccountName, toCompare.AccountName) && string.Equals(AccountKey, toCompare.AccountKey) && string.Equals(Protocol, toCompare.Protocol);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Folds the name, key and protocol as hash*397 XOR next, using 0 for null. For
                // example, with only Protocol set and hashing to p, the result is p.
                int hashCode = (AccountName != null ? AccountName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (AccountKey != null ? AccountKey.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (Protocol != null ? Protocol.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
