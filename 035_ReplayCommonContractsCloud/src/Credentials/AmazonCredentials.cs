/*
 * Holds Amazon account credentials whose key is marked for encrypted storage. The key can be
 * cleared and later copied back from another credentials object. Equality and hashing use the
 * name, key and endpoint.
 */
using System;
using System.Runtime.Serialization;
using Replay.ServiceHost.Contracts.Configuration;

namespace Replay.Common.Contracts.Cloud.Credentials
{
    [DataContract(Name = "amazonCredentials", Namespace = "http://backupservice.example/management/api/2010/05")]
    [Serializable]
    public class AmazonCredentials : CloudCredentials
    {
        [DataMember(Name = "accountName")]
        public string AccountName { get; set; }

        [EncryptedConfigurationItem]
        [DataMember(Name = "accountKey")]
        public string AccountKey { get; set; }

        [DataMember(Name = "serviceEndpoint")]
        public string ServiceEndpoint { get; set; }

        public override void ClearAccountSensitiveInformation()
        {
            AccountKey = null;
        }

        /// <summary>
        /// Copies the key only when this object has none (null or empty) and the source is also
        /// AmazonCredentials. A non-empty key here, or a source of another type, leaves the key
        /// unchanged.
        /// </summary>
        public override void RestoreAccountSensitiveInformation(CloudCredentials source)
        {
            var amazonSource = source as AmazonCredentials;

            if (string.IsNullOrEmpty(AccountKey) && (amazonSource != null))
            {
                AccountKey = amazonSource.AccountKey;
            }
        }

        public override string ToString()
        {
            return AccountName;
        }

        public override bool Equals(object obj)
        {
            var toCompare = obj as AmazonCredentials;

            if (toCompare == null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Static string.Equals compares ordinally and treats two nulls as equal, so two
            // objects with all three fields null are equal.
            return string.Equals(AccountName, toCompare.AccountName) && string.Equals(AccountKey, toCompare.AccountKey) &&
                   string.Equals(ServiceEndpoint, toCompare.ServiceEndpoint);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = (AccountName != null ? AccountName.GetHashCode() : 0);
                // The first two hashes are mixed by multiplying by 397 and XORing, and unchecked
                // lets the product wrap on overflow. ServiceEndpoint is then XORed in without a
                // multiply.
                hashCode = (hashCode * 397) ^ (AccountKey != null ? AccountKey.GetHashCode() : 0);
                hashCode = hashCode ^ (ServiceEndpoint != null ? ServiceEndpoint.GetHashCode() : 0);
                return hashCode;
            }
        }
    }
}
